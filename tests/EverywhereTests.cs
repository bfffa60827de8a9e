/*
 * Xunit tests that load scenes through the GameTest helpers, step the game with Frames and then
 * check what every screen shares: the fade and loading text, the ad banner, icon and spot-in ad,
 * digit sprites, pulsing texts, ranking rows and the height balloon. Theory rows set
 * CurrentUICulture before loading, so the texts and sprites of each language are checked
 * separately. Timing is given only as counts of Frames calls, so a change to a duration in the
 * game means retuning these counts.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Fading and loading, ads, and the displays every screen shares.</summary>
public class EverywhereTests : GameTest
{
	[Theory]
	[InlineData("en-US", "Loading")]
	[InlineData("ja-JP", "ロード中")]
	public void ScreensFadeInAndLeavingFadesOutShowingTheLoadThenLoadsTheNext(string culture, string loading)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		PlayerPrefs.SetInt("FirstPlay", 1);
		Load("Title");
		var fade = Get<tk2dSprite>("Fade");
		Assert.True(Active("Fade"));
		// Five frames into the fade-in the alpha sits between 0.3 and 0.7; after 13 frames in all,
		// the fade object is switched off.
		Frames(5);
		Assert.InRange(fade.color.a, 0.3f, 0.7f);
		Frames(8);
		Assert.False(Active("Fade"));
		Run("press Title ClickGoGameScene", "wait 5");
		Assert.InRange(fade.color.a, 0.3f, 0.7f);
		var shown = new List<string>();
		// The loop ends when the level changes or after 15 frames. Each distinct LoadingText value
		// is recorded once, in the order it appeared. The fade != null check stops recording once
		// the sprite is destroyed, because a destroyed object compares equal to null.
		for (int i = 0; i < 15 && Application.loadedLevelName == "Title"; i++)
		{
			Frames(1);
			if (fade != null && !shown.Contains(Text("LoadingText"))) shown.Add(Text("LoadingText"));
		}
		// The first value recorded is the empty text, then three percentages, each after the
		// culture's own word for loading.
		Assert.Equal(new[] { "", loading + "...41%", loading + "...71%", loading + "...100%" }, shown.ToArray());
		Assert.Equal("CharaSelect", Application.loadedLevelName);
		Assert.True(Active("Fade"));
	}

	[Fact]
	public void TheBannerShowsOnTheTitleAndResultAndHidesInPlayAndSelect()
	{
		Load("Title");
		GoogleMobileAdBanner banner = AndroidAdMobController.banners[0];
		Assert.True(banner.shown);
		Assert.True(DirectTapPluginAndroid.Icon.showing);
		var player = Launched();
		Assert.False(banner.shown);
		Assert.False(DirectTapPluginAndroid.Icon.showing);
		// The banner kept from the title must still be the only one after launching, so launching
		// makes no second banner.
		Assert.Same(banner, Assert.Single(AndroidAdMobController.banners));
		Contact("OnCollisionEnter", player, Item("Needle", 0, 0).collider);
		Frames(132);
		Assert.True(banner.shown);
		Assert.True(DirectTapPluginAndroid.Icon.showing);
		Load("CharaSelect");
		Frames(1);
		Assert.False(banner.shown);
		Assert.False(DirectTapPluginAndroid.Icon.showing);
	}

	[Theory]
	[InlineData(100, 100)]
	[InlineData(0, 0, 0)]
	public void TheSpotInAdShowsAtItsPercentage(int percentage, int least, int most = 100)
	{
		Load("Title");
		StandIn.calls.Clear();
		imobileManager.Instance.iMobileSetPercentage(percentage);
		for (int i = 0; i < 100; i++) imobileManager.Instance.ShowiMobileSpotIn();
		Assert.InRange(StandIn.calls.FindAll(c => c == "iMobile.show SPOT_IN_ID").Count, least, most);
		Load("CharaSelect");
		// The manager outlives the scene load, and exactly one object of its name exists
		// afterwards.
		Assert.Same(imobileManager.Instance, Object.FindObjectOfType(typeof(imobileManager)));
		Assert.Single(Engine.Objects.FindAll(o => o.name == "imobileManager"));
	}

	[Fact]
	public void NumShowsItsDigitsFontAndPlusSign()
	{
		PlayerPrefs.SetInt("GamePlayPoint", 305);
		Load("CharaSelect");
		tk2dSprite[] digits = Get<Num>("Points").digit_sprite;
		// Digits run from the ones upward, so 305 reads 5, 0, 3, and the unused fourth digit's
		// renderer is off.
		Assert.Equal(new[] { "text01_5", "text01_0", "text01_3" }, new[] { digits[0].CurrentSpriteName, digits[1].CurrentSpriteName, digits[2].CurrentSpriteName });
		Assert.Equal(new[] { true, true, true, false }, new[] { digits[0].renderer.enabled, digits[1].renderer.enabled, digits[2].renderer.enabled, digits[3].renderer.enabled });
		var player = Launched();
		player.score.AddScore(42);
		Frames(1);
		Num pop = Get<PopScore>("PopScore(Clone)").score_text;
		// 42 in the pop-up font reads 2, 4 and then the plus sign, which takes the slot after the
		// highest digit.
		Assert.Equal(new[] { "text03_2", "text03_4", "text03_plus" }, new[] { pop.digit_sprite[0].CurrentSpriteName, pop.digit_sprite[1].CurrentSpriteName, pop.digit_sprite[2].CurrentSpriteName });
		Assert.False(pop.digit_sprite[3].renderer.enabled);
		Assert.StartsWith("text02_", Get<Num>("Distance").digit_sprite[0].CurrentSpriteName);
		Frames(30);
		Assert.Null(Obj("PopScore(Clone)"));
	}

	[Theory]
	[InlineData("en-US", "start_en")]
	[InlineData("ja-JP", "start_jp")]
	public void TextsPulseSpritesFollowTheLanguageAndTheFpsShows(string culture, string button)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Load("Title");
		Assert.Equal(button, SpriteName("StartBt"));
		var alphas = new List<float>();
		for (int i = 0; i < 40; i++)
		{
			Frames(1);
			alphas.Add(Get<TextMesh>("NewText").renderer.material.color.a);
		}
		// Over 40 frames the NewText alpha must dip to between 0.2 and 0.35 and rise to at least
		// 1.
		Assert.InRange(alphas.Min(), 0.2f, 0.35f);
		Assert.InRange(alphas.Max(), 1f, 1.1f);
		Assert.Equal("FPS:50.00", Get<TextMeshObject>("FrameRate").text);
		Color sky = Get<tk2dSprite>("Sky").color;
		Assert.Equal(0.041f, sky.r, 3);
		Assert.Equal(0.959f, sky.b, 3);
	}

	[Fact]
	public void WorldRankingRowsFadePastTheirMarkers()
	{
		Load("Title");
		var row = new GameObject("Row").AddComponent<WorldRankData>();
		row.num_text = new GameObject("Num").AddComponent<TextMesh>();
		row.name_text = new GameObject("Name").AddComponent<TextMesh>();
		row.score_text = new GameObject("Score").AddComponent<TextMesh>();
		row.chara_sprite = new GameObject("Chara").AddComponent<tk2dSprite>();
		row.chara_sprite.Collection = Scenes.Art;
		row.text_object = new GameObject("Texts");
		row.TopFade = new GameObject("Top");
		row.TopFade.transform.position = new Vector3(0, 10, 0);
		row.BottomFade = new GameObject("Bottom");
		row.BottomFade.transform.position = new Vector3(0, -10, 0);
		Frames(1);
		row.SetRankData("1", "Ann", "900", "chara2_icon");
		Assert.Equal("chara2_icon", row.chara_sprite.CurrentSpriteName);
		row.transform.position = new Vector3(0, 11, 0);
		Frames(1);
		// Placed at y 11, one unit past the top marker at y 10, the number text's alpha must be
		// 0.5.
		Assert.Equal(0.5f, row.num_text.renderer.material.color.a, 3);
		row.transform.position = new Vector3(0, -12, 0);
		Frames(1);
		// At y -12, below the bottom marker at y -10, the row's texts are switched off; back at 0
		// they are switched on again at full alpha.
		Assert.False(row.text_object.activeSelf);
		row.transform.position = Vector3.zero;
		Frames(1);
		Assert.True(row.text_object.activeSelf);
		Assert.Equal(1f, row.chara_sprite.color.a);
	}

	[Fact]
	public void TheBalloonShowsTheHeightAboveTheSky()
	{
		var player = Launched();
		Assert.False(Active("BalloonFrame"));
		// At y 289 the balloon must appear and read 15m.
		player.transform.position = new Vector3(300, 289, 0);
		Frames(1);
		Assert.True(Active("BalloonFrame"));
		Assert.Equal("15m", Text("Height"));
		Assert.Equal("Chara_1", Get<tk2dAnimatedSprite>("BalloonChara").CurrentClip);
	}
}
