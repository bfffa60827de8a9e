/*
 * Tests for the character select screen, each driven by button presses: choosing and unlocking
 * characters with points, adding review points on opening, the points cap and the debug relock,
 * cycling the stage type, the point shop and its user agreement, the intro panels, and leaving for
 * the run or the title. Opened waits out the screen's first second, since presses before then are
 * ignored.
 */
using UnityEngine;
using Xunit;

/// <summary>The character select screen.</summary>
public class SelectTests : GameTest
{
	// the screen takes no choice in its first second
	static void Opened()
	{
		Load("CharaSelect");
		// Fifty frames cover the first second, when the screen takes no choice.
		Frames(50);
	}

	static int ActiveBars(string status)
	{
		// Total bars less the inactive ones.
		return Get<StatusBarController>(status).Bars.Length - System.Array.FindAll(Get<StatusBarController>(status).Bars, b => !b.activeSelf).Length;
	}

	[Fact]
	public void ChoosingAnUnlockedCharacterSelectsItAndSavesItsStatus()
	{
		// Character 2 is unlocked in advance.
		PlayerPrefs.SetInt("Character2Decision", 1);
		Opened();
		Run("press Select ClickSelectChara2", "wait 20");
		// The button numbers start at 1 while SelectCharacter starts at 0, so Chara2 saves 1.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectCharacter", 0));
		Assert.Equal("Vampire", Text("CharaName"));
		Assert.Equal("Extra lives", Text("CharaText"));
		Assert.Equal("Chara_2", Get<tk2dAnimatedSprite>("CharaAnime").CurrentClip);
		// The character's life, speed and gravity values are saved and shown as that many lit
		// bars.
		Assert.Equal(new[] { 4, 1, 2 }, new[] { PlayerPrefs.GetInt("StatusLife", 0), PlayerPrefs.GetInt("StatusSpeed", 0), PlayerPrefs.GetInt("StatusGravity", 0) });
		Assert.Equal(new[] { 4, 1, 2 }, new[] { ActiveBars("StatusLife"), ActiveBars("StatusSpeed"), ActiveBars("StatusGravity") });
		// The chosen character's icon is hidden and the others stay shown.
		Assert.False(Get<Renderer>("Chara2").enabled);
		Assert.True(Get<Renderer>("Chara1").enabled);
		Assert.False(Active("UnlockDialog"));
	}

	[Fact]
	public void ALockedCharacterOpensTheUnlockDialogAndEnoughPointsUnlockIt()
	{
		// 1500 points against a cost of 1000 leave 500 after unlocking.
		PlayerPrefs.SetInt("GamePlayPoint", 1500);
		Opened();
		Run("press Select ClickSelectChara3");
		Assert.True(Active("UnlockDialog"));
		Assert.Equal("Ghost", Text("UnlockName"));
		Assert.Equal("Need 1000 points to the release.", Text("UnlockCost"));
		// A locked character only opens the dialog and is not selected.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectCharacter", 0));
		Run("press UnlockDialog TryCharaUnlock");
		Assert.Equal(500, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Assert.Equal(500, Get<Num>("Points").num);
		Assert.Equal(1, PlayerPrefs.GetInt("Character3Decision", 0));
		Assert.True(Called("reportAchievement achievement_monster_ghost"));
		Assert.True(Active("UnlockSuccessDialog"));
		// Unlocking hides the character's key, and the next press selects it as index 2.
		Assert.False(Get<UnlockDisplay>("Chara3").Key.activeSelf);
		Run("press Select ClickSelectChara3");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectCharacter", 0));
	}

	[Fact]
	public void TooFewPointsShowTheFailureAndChangeNothing()
	{
		// 999 is one short of the 1000 cost, so points, unlock flag and key all stay as they were.
		PlayerPrefs.SetInt("GamePlayPoint", 999);
		Opened();
		Run("press Select ClickSelectChara3", "press UnlockDialog TryCharaUnlock");
		Assert.True(Active("UnlockFailureDialog"));
		Assert.False(Active("UnlockSuccessDialog"));
		Assert.Equal(999, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("Character3Decision", 0));
		Assert.True(Get<UnlockDisplay>("Chara3").Key.activeSelf);
		Run("press Select ClickUnlockFailure");
		Assert.False(Active("UnlockFailureDialog"));
	}

	[Fact]
	public void ReviewPointsAreAddedOnceOnOpening()
	{
		// Review points are added into GamePlayPoint on opening and then cleared, so a second
		// opening adds nothing.
		PlayerPrefs.SetInt("GamePlayPoint", 100);
		PlayerPrefs.SetInt("ReviewPoint", 200);
		Load("CharaSelect");
		Assert.Equal(300, Get<Num>("Points").num);
		Load("CharaSelect");
		Assert.Equal(300, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewPoint", 1));
	}

	[Fact]
	public void PointsAreCappedAndTheDebugButtonLocksAllAgain()
	{
		// Points above 9999999 are cut to 9999999 on opening, both saved and shown.
		PlayerPrefs.SetInt("GamePlayPoint", 12345678);
		PlayerPrefs.SetInt("Character4Decision", 1);
		PlayerPrefs.SetInt("SelectCharacter", 3);
		Load("CharaSelect");
		Assert.Equal(9999999, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Assert.Equal(9999999, Get<Num>("Points").num);
		Assert.False(Get<UnlockDisplay>("Chara4").Key.activeSelf);
		// The debug button clears the unlock, returns the selection to 0 and shows that
		// character's name.
		Run("press Select ClickDebugBt");
		Assert.Equal(0, PlayerPrefs.GetInt("Character4Decision", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectCharacter", 1));
		Assert.True(Get<UnlockDisplay>("Chara4").Key.activeSelf);
		Assert.Equal("Monster", Text("CharaName"));
	}

	[Fact]
	public void StageTypeIsPickedOnOpeningAndTheButtonCyclesIt()
	{
		// An out-of-range 9 is replaced on opening by a type from 0 to 2.
		PlayerPrefs.SetInt("PlayStageType", 9);
		Load("CharaSelect");
		Assert.InRange(PlayerPrefs.GetInt("PlayStageType", 9), 0, 2);
		// One press gives 1, Night, and three give 0, Normal, as stepping through 0, 1, 2 and
		// wrapping would.
		Run("press Select ClickStageType");
		Assert.Equal("Night", Text("StageType"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayStageType", 9));
		Run("press Select ClickStageType", "press Select ClickStageType");
		Assert.Equal("Normal", Text("StageType"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayStageType", 9));
	}

	[Fact]
	public void PointShopOpensClosesAndCreditsOnlyEarnedRewards()
	{
		PlayerPrefs.SetInt("GamePlayPoint", 100);
		Opened();
		// The shop starts at zero width and grows to full size in 60 frames, while the select
		// panel shrinks to zero.
		Assert.Equal(0f, Obj("PointShop").transform.localScale.x);
		Run("press Select ClickPointShopBt", "wait 60");
		Assert.Equal(1f, Obj("PointShop").transform.localScale.x, 3);
		Assert.Equal(0f, Obj("CharaSelect").transform.localScale.x, 3);
		// Buying only calls the store; no points are added.
		Run("press PointShop ClickPointBt_1", "press PointShop ClickPointBt_4", "wait 30");
		Assert.True(Called("purchase 1000pt"));
		Assert.True(Called("purchase 13000pt"));
		Assert.Equal(100, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Run("press PointShop ClickRewardBt");
		Assert.True(Called("Tapjoy.ShowOffers"));
		// Earned reward points are added to the 100 after 60 frames, giving 400 in the shop.
		TapjoyPlugin.Earn(300);
		Frames(60);
		Assert.Equal(400, PlayerPrefs.GetInt("GamePlayPoint", 0));
		Assert.Equal(400, Get<Num>("ShopPoints").num);
		Time.timeScale = 2;	// two physics steps a frame: back closes the shop and stays
		// Back closes the shop and brings the select panel back without leaving the scene.
		Run("key escape", "wait 60");
		Time.timeScale = 1;
		Assert.Equal(0f, Obj("PointShop").transform.localScale.x, 3);
		Assert.Equal(1f, Obj("CharaSelect").transform.localScale.x, 3);
		Assert.Equal(400, Get<Num>("Points").num);
		Assert.Equal("CharaSelect", Application.loadedLevelName);
		// The exit button also closes the shop and clears point_shop_flg.
		Run("press Select ClickPointShopBt", "wait 60", "press PointShop ClickExitBt", "wait 60");
		Assert.Equal(0f, Obj("PointShop").transform.localScale.x, 3);
		Assert.False(Get<SelectBase>("Select").point_shop_flg);
	}

	[Fact]
	public void UserAgreementScrollsWithDragAndInertiaThenSpringsBack()
	{
		Opened();
		// The agreement text starts at y 15.
		Run("press Select ClickPointShopBt", "wait 60", "press PointShop ClickUABt", "wait 1");
		Transform text = Obj("UAText").transform;
		Assert.Equal(15f, text.position.y, 3);
		// Dragging up the screen raises the text, and after release it keeps moving the same way.
		Run("touch 568 320", "move 568 400", "move 568 480");
		float dragged = text.position.y;
		Assert.True(dragged > 20, dragged.ToString());
		Run("release", "wait 3");
		Assert.True(text.position.y > dragged);
		// Dragging far past the end carries the text above 75 and puts the knob at its end, -30.
		Run("touch 568 320", "move 568 1300");
		Assert.True(text.position.y > 75);
		Assert.Equal(-30f, Obj("UABarKnob").transform.localPosition.y, 3);
		// After release the text springs back into 11.5 to 15 and the knob returns to 0.
		Run("move 568 100", "move 568 0", "release", "wait 200");
		Assert.InRange(text.position.y, 11.5f, 15f);
		Assert.Equal(0f, Obj("UABarKnob").transform.localPosition.y, 1);
		Run("press PointShop ClickOkBt");
		Assert.False(Active("UADialog"));
	}

	[Fact]
	public void IntroPlaysFivePanelsAndSkipShrinksItAway()
	{
		Opened();
		// The intro shows one panel at a time, the fifth after 340 frames.
		Run("press Select ClickMovie", "wait 2");
		Assert.True(Active("Movie1"));
		Assert.False(Active("Movie2"));
		Frames(340);
		Assert.True(Active("Movie5"));
		// Skip sets StartFlg on the movie's start signal, so the test gives it one.
		var signal = new GameObject("Signal").AddComponent<StartSignal>();
		signal.gameObject.SetActive(false);
		Get<Movie>("Movie").start_signal = signal;
		Run("press Movie ClickSkip");
		Assert.True(signal.StartFlg);
		// Skip shrinks the movie over 30 frames and deactivates it and its panels 30 frames later.
		Frames(30);
		Assert.Equal(0f, Obj("Movie").transform.localScale.x, 3);
		Frames(30);
		Assert.False(Active("Movie"));
		Assert.False(Obj("Movie5").activeSelf);
	}

	[Fact]
	public void StartWaitsOutTheFirstSecondThenFadesToTheRun()
	{
		Load("CharaSelect");
		// The first press lands within the first second and is ignored; the second loads the run
		// in normal mode.
		Run("press Select ClickGoGameScene", "wait 100");
		Assert.Equal("CharaSelect", Application.loadedLevelName);
		Run("press Select ClickGoGameScene", "wait 100");
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(Define.DEFINE_NORMAL_MODE, Define.GAME_MODE);
	}

	[Fact]
	public void BackGoesToTheTitle()
	{
		// Going back clears StartTitle; the escape key does the same as the back button.
		PlayerPrefs.SetInt("StartTitle", 1);
		Load("CharaSelect");
		Run("press Select ClickGoTitleScene", "wait 30");
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("StartTitle", 1));
		Load("CharaSelect");
		Run("key escape", "wait 30");
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
