/*
 * Tests of the title scene. Each one seeds PlayerPrefs or the UI culture first, loads "Title", and
 * drives it with scripted Run steps: presses of named handlers, keys and waits. It then checks
 * screen positions, active flags, texts, sprite names and the calls logged in StandIn.calls.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The title screen.</summary>
public class TitleTests : GameTest
{
	/// <summary>
	/// The x of "Screens" tells which screen shows: 0 is the title, -113.6 the ranking and 113.6
	/// the help, as the assertions below expect.
	/// </summary>
	static float Slide() { return Obj("Screens").transform.localPosition.x; }

	[Fact]
	public void MenuSlidesToRankingHelpAndBack()
	{
		Load("Title");
		Time.timeScale = 2;	// two physics steps a frame: the back key still acts once
		Run("press Title ClickGoRankingScene", "wait 10");
		// The precision of 2 compares to two decimal places, so tiny rounding in the slide still
		// passes.
		Assert.Equal(-113.6f, Slide(), 2);
		Run("key escape", "wait 10");
		Assert.Equal(0f, Slide(), 2);
		Run("press Title ClickGoHelpScene", "wait 10");
		Assert.Equal(113.6f, Slide(), 2);
		Run("press Title ClickGoTitleScene", "wait 10");
		Assert.Equal(0f, Slide(), 2);
		// Escape on the ranking screen only slides back to the title. Only escape on the title
		// itself reaches ShowFinishScreen.
		Assert.False(Called("Exchanger.ShowFinishScreen"));
		Run("key escape");
		Assert.True(Called("Exchanger.ShowFinishScreen"));
	}

	[Fact]
	public void StartTitleOneOpensOnTheRanking()
	{
		// The pref is set before Load and checked with no wait, so the ranking position must
		// already be in place when the scene starts.
		PlayerPrefs.SetInt("StartTitle", 1);
		Load("Title");
		Assert.Equal(-113.6f, Slide(), 2);
		Assert.Equal(TitleBase.SCENE_RANKING, Get<TitleBase>("Title").SceneState);
	}

	[Fact]
	public void FirstStartShowsTheDialogAndOkGoesToHelp()
	{
		Load("Title");
		// No FirstPlay pref is stored, so this press opens the first-start dialog instead of
		// leaving the scene.
		Run("press Title ClickGoGameScene");
		Assert.True(Active("FirstDialog"));
		Run("press Title ClickFirstOk", "wait 10");
		Assert.False(Active("FirstDialog"));
		Assert.Equal(TitleBase.SCENE_HELP, Get<TitleBase>("Title").SceneState);
		// OK stores FirstPlay as 1 and stays in Title on the help screen.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay", 0));
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void CancelClosesTheDialogThenStartFadesToSelectReportingEarnedAchievements()
	{
		// A best score of 7000, 10 plays and character 3 decided should earn every score and play
		// threshold up to those values, plus the ghost one.
		PlayerPrefs.SetString("RankingScore1", "7000");
		PlayerPrefs.SetInt("PlayCount", 10);
		PlayerPrefs.SetInt("Character3Decision", 1);
		Load("Title");
		Run("press Title ClickGoGameScene", "press Title ClickFirstCancel");
		Assert.False(Active("FirstDialog"));
		Assert.Equal(TitleBase.SCENE_TITLE, Get<TitleBase>("Title").SceneState);
		// Cancel reports nothing. Reports come only when the game actually starts.
		Assert.Empty(StandIn.calls.FindAll(c => c.StartsWith("reportAchievement")));
		Run("press Title ClickGoGameScene", "wait 20");
		Assert.Equal("CharaSelect", Application.loadedLevelName);
		// The list is compared in order, so the reporting order is part of what is tested.
		Assert.Equal(new[] { "reportAchievement achievement_score_2000", "reportAchievement achievement_score_4000",
			"reportAchievement achievement_score_7000", "reportAchievement achievement_play_5", "reportAchievement achievement_play_10",
			"reportAchievement achievement_monster_ghost" }, StandIn.calls.FindAll(c => c.StartsWith("reportAchievement")));
	}

	[Theory]
	[InlineData("en-US", "1st", "5th", "5000pt", "0pt", "3")]
	[InlineData("ja-JP", "1位", "5位", "5000点", "0点", "3回")]
	public void RankingShowsTheStoredRowsInTheSystemLanguage(string culture, string first, string fifth, string best, string empty, string plays)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		PlayerPrefs.SetString("RankingScore1", "5000");
		PlayerPrefs.SetString("RankingDate1", "2026/01/02");
		PlayerPrefs.SetInt("RankingChara1", 2);
		PlayerPrefs.SetInt("PlayCount", 3);
		Load("Title");
		// Only slot 1 is seeded, so the fifth row (index 4) shows the empty placeholders.
		RankData top = Get<Ranking>("Ranking").rank_data_list[0], last = Get<Ranking>("Ranking").rank_data_list[4];
		Assert.Equal(new[] { first, "2026/01/02", best, "chara2_icon" }, new[] { top.num_text.text, top.date_text.text, top.score_text.text, top.chara_sprite.CurrentSpriteName });
		Assert.Equal(new[] { fifth, "ーーーーーーー", empty }, new[] { last.num_text.text, last.date_text.text, last.score_text.text });
		// An empty row hides its character icon through zero alpha, not by deactivating it.
		Assert.Equal(0f, last.chara_sprite.color.a);
		Assert.Equal(best, Text("BestScoreText"));
		Assert.Equal(plays, Text("PlayCountText"));
	}

	[Fact]
	public void BestScoreIsHiddenWhileTheTableIsEmpty()
	{
		Load("Title");
		Assert.False(Active("BestScoreText"));
		Assert.False(Active("BestTitle"));
	}

	[Fact]
	public void HelpShowsOnePageAtATimeOnlyOnTheHelpScreen()
	{
		Load("Title");
		Assert.False(Active("HelpPages"));
		Run("press Title ClickGoHelpScene", "wait 1");
		Assert.True(Active("HelpPages"));
		Assert.Equal(new[] { true, false, false }, new[] { Active("HelpPage1"), Active("HelpPage2"), Active("HelpPage3") });
		// Two presses move from page 1 to page 3.
		Run("press Help ClickNextPage", "press Help ClickNextPage");
		Assert.Equal(new[] { false, false, true }, new[] { Active("HelpPage1"), Active("HelpPage2"), Active("HelpPage3") });
		// A third press wraps back to page 1.
		Run("press Help ClickNextPage");
		Assert.Equal(new[] { true, false, false }, new[] { Active("HelpPage1"), Active("HelpPage2"), Active("HelpPage3") });
		Run("press Title ClickGoTitleScene", "wait 1");
		Assert.False(Active("HelpPages"));
	}

	[Fact]
	public void SoundButtonFlipsTheSettingSpriteAndMusicAndSilencesEffects()
	{
		Load("Title");
		AudioSource music = Get<AudioSource>("Music"), effects = Get<AudioSource>("SoundManager");
		Assert.True(music.isPlaying);
		// The ranking press after switching sound off checks that button effects stay silent.
		Run("press SoundBt ClickSoundBt", "press Title ClickGoRankingScene");
		// Each GetInt default differs from the expected value, so the assertion proves the setting
		// was really stored.
		Assert.Equal(Define.SOUND_OFF, PlayerPrefs.GetInt("SoundSettings", 0));
		Assert.Equal("sound_off", SpriteName("SoundBt"));
		Assert.False(music.isPlaying);
		Assert.Empty(effects.played);
		Run("press SoundBt ClickSoundBt");
		Assert.Equal(Define.SOUND_ON, PlayerPrefs.GetInt("SoundSettings", 1));
		Assert.Equal("sound_on", SpriteName("SoundBt"));
		Assert.True(music.isPlaying);
		// Exactly one se_push is expected: the press that switches sound back on.
		Assert.Equal("se_push", Assert.Single(effects.played).name);
	}

	[Fact]
	public void PlayGamesConnectsOnceAndOpensLeaderboardAndAchievements()
	{
		Load("Title");
		// The status text is already set at load, before any button is pressed.
		Assert.Equal("Player Connected", SA_StatusBar.text);
		Run("press Title ClickGoogle", "press Title ClickGoWorldRankingScene", "press Title ClickAchievement");
		// Single requires one connect call in total across all three actions.
		Assert.Single(StandIn.calls.FindAll(c => c == "GooglePlayConnection.connect"));
		Assert.True(Called("showLeaderBoard leaderboard_best_scores"));
		Assert.True(Called("showAchivmentsUI"));
	}

	[Theory]
	[InlineData("en-US", "Draw lines freely")]
	[InlineData("ja-JP", "自由に線を書いて")]
	public void ShareTextFollowsTheLanguage(string culture, string shared)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Load("Title");
		Run("press Title ClickShare");
		Assert.Contains(StandIn.calls, c => c.StartsWith("StartShareIntent ") && c.Contains(shared));
	}

	[Fact]
	public void AdWallOpensAndDroidModeFlipsThePlayerSprite()
	{
		Load("Title");
		Run("press Title ClickGameFeat");
		Assert.True(Called("GameFeat.show"));
		Run("press Title ClickPlayer");
		// Each press flips the static flag and swaps the player sprite to match.
		Assert.True(Define.DEFINE_DROID_MODE_FLG);
		Assert.Equal("droid_dash1", SpriteName("PlayerSelect"));
		Run("press Title ClickPlayer");
		Assert.False(Define.DEFINE_DROID_MODE_FLG);
		Assert.Equal("player_dash1", SpriteName("PlayerSelect"));
	}

	[Fact]
	public void ATipOfSixLinesSlidesIn()
	{
		Load("Title");
		// The first line must be one circled numeral from the range followed by "Tips".
		Assert.Matches("^[①-⑫]Tips$", Text("TipsLine1"));
		Assert.NotEqual("", Text("TipsLine2"));
		// The tip starts more than 50 units from its home position.
		Assert.True(Vector3.Distance(Obj("TipsHome").transform.position, Obj("Tips").transform.position) > 50);
		Frames(25);
		// After 25 frames it must have settled within 0.5 units. A failure message reports its x.
		Assert.True(Vector3.Distance(Obj("TipsHome").transform.position, Obj("Tips").transform.position) < 0.5f, Obj("Tips").transform.position.x.ToString());
	}
}
