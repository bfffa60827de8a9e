/*
 * Checks that NewRanking fits a score into the five saved ranking strings and saves the character
 * and date beside it, using a PlayerPrefs file of its own.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RankingTests
{
	static string[] Scores()
	{
		var s = new string[5];
		for (int i = 0; i < 5; i++) s[i] = PlayerPrefs.GetString("RankingScore" + (i + 1), "0");
		return s;
	}

	[Fact]
	public void NewRankingPutsABetterScoreInPlaceAndLeavesTiesAndWorseAlone()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		string[] start = { "900", "500", "300", "200", "100" };
		for (int i = 0; i < 5; i++) PlayerPrefs.SetString("RankingScore" + (i + 1), start[i]);
		PlayerPrefs.SetInt("SelectCharacter", 2);

		// 600 falls between 900 and 500, so it takes place two and 100 drops out.
		Ranking.NewRanking(600);
		Assert.Equal(new[] { "900", "600", "500", "300", "200" }, Scores());
		// Selection 2 is stored as character 3.
		Assert.Equal(3, PlayerPrefs.GetInt("RankingChara2", 0));
		Assert.Equal(System.DateTime.Now.ToString("yyyy/MM/dd"), PlayerPrefs.GetString("RankingDate2", ""));

		// 200 only ties place five and 50 is lower, so neither changes the list.
		Ranking.NewRanking(200);
		Ranking.NewRanking(50);
		Assert.Equal(new[] { "900", "600", "500", "300", "200" }, Scores());
	}
}
