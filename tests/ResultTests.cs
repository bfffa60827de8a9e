/*
 * Each test ends a run on a needle through Died and then checks the result screen: its count-up
 * into the total, what it saves to PlayerPrefs, the leaderboard and achievement calls, its two-tap
 * buttons, the share links, sending a score under a typed name and the review prompt. Died returns
 * the total the screen should reach, so the tests compare against it rather than against fixed
 * numbers.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The result, sharing it, sending the score and the review prompt.</summary>
public class ResultTests : GameTest
{
	// a run that gathered the stars and ended on a needle; the total it scores
	static int Died(int stars)
	{
		var player = Launched();
		// Stars go straight into the score; the 50 frames then let speed and distance build before
		// the needle ends the run.
		player.score.AddScore(stars);
		Frames(50);
		Contact("OnCollisionEnter", player, Item("Needle", 0, 0).collider);
		// 132 frames let the game-over message pass and the result open.
		Frames(132);
		Assert.True(Active("Result"));
		// Ten times the top speed plus the whole distance plus the stars; a top speed of 140, a
		// distance of 400 and 9000 stars give 10800.
		return player.max_speed * 10 + (int)player.distance_max + stars;
	}

	[Fact]
	public void ResultCountsUpIntoTheTotalAndSavesPointsRankingAndPlayCount()
	{
		PlayerPrefs.SetInt("GamePlayPoint", 5);
		int total = Died(9000);
		// Just after opening, the total is still counting up.
		Assert.True(Get<Num>("ResultTotal").num < total);
		Frames(400);
		var player = Get<Player>("Player");
		// Speed and distance show divided by ten and points are the total divided by 1000, so
		// 10800 gives 10 points.
		Assert.Equal(new[] { player.max_speed / 10, (int)player.distance_max / 10, 9000, total, total / 1000 }, new[] { Get<Num>("ResultSpeed").num,
			Get<Num>("ResultDistance").num, Get<Num>("ResultStars").num, Get<Num>("ResultTotal").num, Get<Num>("ResultPoints").num });
		// The earned points are added to the 5 already saved.
		Assert.Equal(5 + total / 1000, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Assert.Equal("" + total, PlayerPrefs.GetString("RankingScore1", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("WhiteModePop", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCount", 0));
		Assert.Equal(total, GooglePlayManager.bestScores["YOUR_LEADERBOARD_ID"]);
		// With 9000 stars the total passes 10000 but stays under 15000, and one play is short of
		// the five-play achievement.
		Assert.True(Called("reportAchievement achievement_score_10000"));
		Assert.False(Called("reportAchievement achievement_score_15000"));
		Assert.False(Called("reportAchievement achievement_play_5"));
		Assert.Equal("se_score", Get<AudioSource>("SoundManager").played.FindLast(c => true).name);
	}

	[Theory]
	[InlineData(Define.DEFINE_EX_MODE)]
	[InlineData(Define.DEFINE_EASY_MODE)]
	public void OtherModesKeepNoRanking(int mode)
	{
		// The mode is set before Died so the whole run is played in it.
		Define.GAME_MODE = mode;
		Died(9000);
		// Outside the normal mode no ranking score or white mode flag is saved and the send button
		// stays hidden, yet the play still counts.
		Assert.Equal("0", PlayerPrefs.GetString("RankingScore1", "0"));
		Assert.Equal(0, PlayerPrefs.GetInt("WhiteModePop", 0));
		Assert.False(Active("SendScoreBt"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCount", 0));
	}

	[Theory]
	[InlineData("ClickRetryBt", "GameScene", 0)]
	[InlineData("ClickStageBt", "Title", 1)]
	[InlineData("ClickTitleBt", "Title", 0)]
	[InlineData("ClickSelectBt", "CharaSelect", 0)]
	public void AFirstTapFinishesTheCountAndASecondDoesTheButtonsAction(string button, string scene, int startTitle)
	{
		// the speed and distance are counted, the stars still counting
		int total = Died(300);
		// Forty frames into the result one tap ends the count: total and points jump to their
		// final values.
		Run("wait 40", "press Result " + button, "wait 1");
		Assert.Equal(total, Get<Num>("ResultTotal").num);
		Assert.Equal(total / 1000, Get<Num>("ResultPoints").num);
		// Thirty frames later the scene is unchanged, so the first tap did nothing more.
		Run("wait 30");
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.True(Active("Result"));
		// The second tap acts; only the stage button leaves StartTitle at 1.
		Run("press Result " + button, "wait 30");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(startTitle, PlayerPrefs.GetInt("StartTitle", 0));
	}

	[Theory]
	[InlineData("en-US", "Record{0}pt%ef%bc%81%ef%bc%81+market", "Record {0}pt！！")]
	[InlineData("ja-JP", "%e3%80%8d{0}pt%e8%a8%98%e9%8c%b2%ef%bc%81%ef%bc%81+market", "」 {0}pt記録！！")]
	public void SharingOpensLineAndTwitterWithTheEscapedTextAndSharesToFacebook(string culture, string escaped, string shared)
	{
		// The UI culture picks the share text, so it is set before the run.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		int total = Died(0);
		escaped = string.Format(escaped, total);
		shared = string.Format(shared, total);
		Run("press Result ClickLine");
		// As with the other buttons, the first tap only finishes the count, so no link opens yet.
		Assert.Empty(Application.openedURLs);
		Run("press Result ClickLine", "press Result ClickTwitter", "press Result ClickFaceBook");
		// Line and Twitter open URLs holding the escaped text, in the order pressed; Facebook goes
		// through a share intent with the plain text.
		Assert.StartsWith("http://line.naver.jp/R/msg/text/?", Application.openedURLs[0]);
		Assert.Contains(escaped, Application.openedURLs[0]);
		Assert.StartsWith("http://twitter.com/intent/tweet?text=", Application.openedURLs[1]);
		Assert.Contains(escaped, Application.openedURLs[1]);
		Assert.Contains(StandIn.calls, c => c.StartsWith("StartShareIntent ") && c.Contains(shared));
	}

	[Fact]
	public void SendScoreSendsTheTypedNameWithTheCharacterToTheRankingServer()
	{
		PlayerPrefs.SetInt("SelectCharacter", 3);
		int total = Died(0);
		// The first press finishes the count and the second opens the send dialog.
		Run("press Result ClickSendScoreBt", "press Result ClickSendScoreBt");
		Assert.True(Active("SendScore"));
		Assert.Equal(total + "pt", Text("SendTotal"));
		Run("type Chalkmaster99", "press SendScore ClickSendScoreSendBt");
		// Exactly one score reaches the server, with the typed name cut to its first eight
		// characters, and that short name is saved.
		Assert.Equal("226 (|w<Chalkmas(|w<000_03 " + total, Assert.Single(RankingServer.scores));
		Assert.Equal("Chalkmas", PlayerPrefs.GetString("SaveName", ""));
		Assert.Contains(StandIn.calls, c => c.StartsWith("NakamapSendRanking ") && c.EndsWith(" " + total));
		Run("wait 1");
		// A frame after sending, the send button is hidden.
		Assert.False(Active("SendBt"));
		Run("press SendScore ClickSendScoreCancelBt");
		Assert.False(Active("SendScore"));
	}

	[Theory]
	[InlineData("en-US", "(|w<Nameless(|w<000_00")]
	[InlineData("ja-JP", "(|w<名無し(|w<000_00")]
	public void AnEmptyNameSendsTheDefaultName(string culture, string name)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		int total = Died(0);
		// Nothing is typed, so the server gets the culture's default name while SaveName is stored
		// empty.
		Run("press Result ClickSendScoreBt", "press Result ClickSendScoreBt", "wait 1", "press SendScore ClickSendScoreSendBt");
		Assert.Equal("226 " + name + " " + total, Assert.Single(RankingServer.scores));
		Assert.Equal("", PlayerPrefs.GetString("SaveName", "x"));
	}

	[Fact]
	public void ReviewYesGivesTwoHundredPointsOnceAndOpensTheStorePage()
	{
		Load("GameScene");
		// Yes stores 200 review points and opens the store page.
		Run("press Review ClickYes");
		Assert.Equal(200, PlayerPrefs.GetInt("ReviewPoint", 0));
		Assert.StartsWith("market://details?id=", Application.openedURLs[0]);
		// Opening the select screen moves those points into GamePlayPoint.
		Load("CharaSelect");
		Assert.Equal(200, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Load("GameScene");
		// A second yes stores nothing, so the reward comes once.
		Run("press Review ClickYes");
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewPoint", 0));
	}

	[Theory]
	[InlineData("ClickNo", 1, 0f)]
	[InlineData("ClickLater", 0, 1f)]
	public void ReviewNoStopsThePromptAndLaterOnlyClosesIt(string button, int refused, float shownAgain)
	{
		Launched();
		var review = Get<Review>("Review");
		// Thirty pops during a run bring up the prompt, grown to full size 80 frames later.
		for (int i = 0; i < 30; i++) review.Pop();
		Frames(80);
		Assert.Equal(1f, review.transform.localScale.x, 3);
		Run("press Review " + button, "wait 30");
		Assert.Equal(0f, review.transform.localScale.x, 3);
		// No stores ReviewNo as 1 and the prompt does not grow on the next thirty pops; Later
		// stores nothing and they show it again.
		Assert.Equal(refused, PlayerPrefs.GetInt("ReviewNo", 0));
		for (int i = 0; i < 30; i++) review.Pop();
		Frames(80);
		Assert.Equal(shownAgain, review.transform.localScale.x, 3);
	}
}
