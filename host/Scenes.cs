/*
 * Builds each scene in code. Register maps the three scene names to builder methods and registers
 * the blank map sections and two resources. Each builder first calls Common, which makes the
 * camera, fade, sound manager, music source and ad manager and keeps them in static fields; the
 * rest of the builder wires these into its scripts. The helpers nest: Obj makes a GameObject under
 * an optional parent at a local position, Add attaches a component to it, and Sprite, Text, Number
 * and Sprites build on Add.
 */
using UnityEngine;

/// <summary>
/// The scenes of the game, made from the real classes of src/ as the scene files would make them:
/// each builder creates the scene's objects and sets the fields that the scripts use. The art is
/// blank: sprites carry only the names that the code asks for, and the map sections are empty.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Spacing in world units between the side-by-side Title screens and between the GameScene
	/// background tiles.
	/// </summary>
	public const float SCREEN_WIDTH = 113.6f;

	/// <summary>Every sprite name the scripts ask for.</summary>
	public static readonly tk2dSpriteCollectionData Art = new tk2dSpriteCollectionData("Art", SpriteNames());

	/// <summary>
	/// The order of this list sets the sprite ids, because Sprite looks each id up by its position
	/// in the list; "blank" is id 0. In all there are 14 fixed names, 30 digit names, 3 backgrounds
	/// and 5 icons, which makes 52.
	/// </summary>
	static string[] SpriteNames()
	{
		var names = new System.Collections.Generic.List<string> { "blank", "count0", "count1", "count2", "count3", "text03_plus",
			"player_dash1", "droid_dash1", "player_dash1_white", "droid_dash1_white", "sound_on", "sound_off", "start_jp", "start_en" };
		// Each digit i adds three names, for example text01_4, text02_4 and text03_4 for i = 4.
		for (int i = 0; i < 10; i++) names.AddRange(new[] { "text01_" + i, "text02_" + i, "text03_" + i });
		for (int i = 0; i < 3; i++) names.Add("bg_" + i);
		for (int i = 1; i <= 5; i++) names.Add("chara" + i + "_icon");
		return names.ToArray();
	}

	/// <summary>
	/// Static field initializers run in text order, so this list must stay above Stages; placed
	/// below it, the three collections would be built from null.
	/// </summary>
	static string[] stageSprites = { "chalk_base", "chalk_base_cut", "cannon", "draw_line_big", "narrow_line_big", "slope", "slope2", "slope3", "drop_box" };
	/// <summary>The map's sprite collections, one per stage type.</summary>
	public static readonly tk2dSpriteCollectionData[] Stages = {
		new tk2dSpriteCollectionData("Stage0", stageSprites), new tk2dSpriteCollectionData("Stage1", stageSprites), new tk2dSpriteCollectionData("Stage2", stageSprites) };

	/// <summary>
	/// Five clip names, indexed by character, shared by CharaData's chara_anime and
	/// SelectBase.anime_names.
	/// </summary>
	static string[] charaClips = { "Chara_1", "Chara_2", "Chara_3", "Chara_4", "Chara_5" };
	/// <summary>
	/// Three background names, shared by BGClippedSpriteChange on the title and BGSpriteChange in
	/// the game.
	/// </summary>
	static string[] stageTextures = { "bg_0", "bg_1", "bg_2" };

	// made anew for each scene
	static Camera cam;
	/// <summary>
	/// Common overwrites these on every scene build, so a builder must call Common before it reads
	/// them.
	/// </summary>
	static Fade fade;
	static SoundManager sound;
	static AudioSource music;

	/// <summary>Registers the three scenes and the resources they load.</summary>
	public static void Register()
	{
		// Program loads "Title" by this key. The other two names must match whatever the scripts
		// pass to Engine.Load.
		Engine.Scenes["Title"] = Title;
		Engine.Scenes["CharaSelect"] = CharaSelect;
		Engine.Scenes["GameScene"] = GameScene;
		// Registers paths "MapParts/MapParts0" to "MapParts/MapParts95" and
		// "SkyMapParts/SkyMapParts0" to "SkyMapParts/SkyMapParts5". Each one is an empty object
		// that holds only a MapParts.
		for (int i = 0; i < 96; i++) Resources.Register("MapParts/MapParts" + i, Section("MapParts" + i));
		for (int i = 0; i < 6; i++) Resources.Register("SkyMapParts/SkyMapParts" + i, Section("SkyMapParts" + i));
		Resources.Register("GUI Skin/NameGUISkin", new GUISkin());
		Resources.Register("Texture/text_box", new Texture2D(300, 60));
	}

	// a blank map section
	static GameObject Section(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<MapParts>();
		return go;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z count from the parent; setting the
	/// parent afterwards would keep the world position instead. With a null parent the object sits
	/// at the root and the values are world coordinates.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Offers no z, so every object made through Add, Sprite, Text or Number sits at local z 0.
	/// </summary>
	static T Add<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component
	{
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// A name missing from Art gives spriteId -1.
	/// </summary>
	static T Sprite<T>(string name, GameObject parent, string sprite, float x = 0, float y = 0) where T : tk2dBaseSprite
	{
		var s = Add<T>(name, parent, x, y);
		s.Collection = Art;
		s.spriteId = System.Array.IndexOf(Art.spriteNames, sprite);
		return s;
	}

	static tk2dSprite Sprite(string name, GameObject parent, string sprite = "blank", float x = 0, float y = 0)
	{
		return Sprite<tk2dSprite>(name, parent, sprite, x, y);
	}

	static TextMesh Text(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		var t = Add<TextMesh>(name, parent, x, y);
		t.text = text;
		return t;
	}

	/// <summary>
	/// The digit sprites are children of the Num, spaced 2 units to the left: with 4 digits, Digit0
	/// sits at x 0 and Digit3 at x -6. All of them start on text01_0, and type is passed through
	/// unchanged.
	/// </summary>
	static Num Number(string name, GameObject parent, int digits, int type, float x = 0, float y = 0)
	{
		var n = Add<Num>(name, parent, x, y);
		n.type = type;
		n.digit_sprite = new tk2dSprite[digits];
		for (int i = 0; i < digits; i++) n.digit_sprite[i] = Sprite("Digit" + i, n.gameObject, "text01_0", -2f * i);
		return n;
	}

	/// <summary>
	/// Names count from 1 and the sprites step 3 units right: Sprites("Life", p, 6) gives Life1 at
	/// x 0 up to Life6 at x 15.
	/// </summary>
	static GameObject[] Sprites(string name, GameObject parent, int count)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Sprite(name + (i + 1), parent, "blank", 3f * i).gameObject;
		return list;
	}

	/// <summary>
	/// Each call makes a new root object. The five-entry arrays follow the character order of
	/// charaClips. chara_sprite has six entries, so index k holds "chara" + k + "_icon" for k from
	/// 1 to 5.
	/// </summary>
	static SelectCharacterDisplay CharaData()
	{
		var d = Add<SelectCharacterDisplay>("CharaData", null);
		d.chara_anime = charaClips;
		d.chara_size = new float[] { 1f, 1.1f, 0.9f, 1f, 1.2f };
		d.chara_pos = new float[] { 0f, 0.2f, 0f, 0.1f, 0.3f };
		d.chara_radius = new Vector2[] { new Vector2(3f, 3f), new Vector2(3.2f, 3.2f), new Vector2(2.8f, 2.8f), new Vector2(3f, 3f), new Vector2(3.4f, 3.4f) };
		d.chara_footpos = new float[] { -30f, -32f, -28f, -30f, -34f };
		d.chara_sprite = new string[] { "", "chara1_icon", "chara2_icon", "chara3_icon", "chara4_icon", "chara5_icon" };
		return d;
	}

	// the camera, fade, sound and the ad manager that every scene holds
	static void Common()
	{
		// Orthographic size 32 makes the view 64 units tall.
		cam = Add<Camera>("Camera", null);
		cam.orthographicSize = 32f;
		// The LoadingText and LoadEffect are children of the fade object, so they move and hide
		// with it.
		fade = Sprite<tk2dSprite>("Fade", null, "blank").gameObject.AddComponent<Fade>();
		fade.per_text = Text("LoadingText", fade.gameObject);
		fade.load_effect = Sprite("LoadEffect", fade.gameObject).gameObject;
		sound = Add<SoundManager>("SoundManager", null);
		// SoundManager.PlayOneShot plays through GetComponent<AudioSource>() on its own object, so
		// the source has to be added here.
		sound.gameObject.AddComponent<AudioSource>();
		// The order must match the SoundManager constants: index 0 is se_push for SE_PUSH, and so
		// on up to index 10, se_score for SE_SCORE.
		string[] effects = { "se_push", "se_star", "se_star_big", "se_chalk", "se_magnet", "se_speedup", "se_needle", "se_cannon_ride", "se_cannon_shot", "se_gameover", "se_score" };
		sound.se_list = new AudioClip[effects.Length];
		for (int i = 0; i < effects.Length; i++) sound.se_list[i] = new AudioClip(effects[i]);
		// A separate source from the sound effects one; it is handed to SoundBt, SelectBase and
		// TouchAndMouse.
		music = Add<AudioSource>("Music", null);
		var ads = Add<imobileManager>("imobileManager", null);
		ads.I_MOBILE_PUBLISHER_ID = "PUBLISHER_ID";
		ads.I_MOBILE_MEDIA_ID = "MEDIA_ID";
		ads.I_MOBILE_SPOT_IN_ID = "SPOT_IN_ID";
		ads.I_MOBILE_SPOT_WALL_ID = "SPOT_WALL_ID";
		ads.I_MOBILE_PERCENTAGE = 30;
	}

	static void Title()
	{
		// Title's scripts take fade and sound from Common, so Common must run first.
		Common();
		var title = Add<TitleBase>("Title", null);
		// The five screens sit in a row under one parent: Series at -2 widths, Help at -1, Title
		// at 0, Ranking at +1 and WorldRanking at +2. TitleBase receives that parent as GameScene.
		var screens = Obj("Screens", null);
		var top = Obj("TitleScreen", screens);
		var rank = Obj("RankingScreen", screens, SCREEN_WIDTH);
		var world = Obj("WorldRankingScreen", screens, SCREEN_WIDTH * 2);
		var help = Obj("HelpScreen", screens, -SCREEN_WIDTH);
		// Only created here; no script field points to it.
		Obj("SeriesScreen", screens, -SCREEN_WIDTH * 2);
		title.fade = fade;
		title.sound_manager = sound;
		title.GameScene = screens;
		title.TitleScene = top;
		title.RankingScene = rank;
		title.world_ranking = Add<WorldRanking>("WorldRanking", world);
		title.FirstDialog = Sprite("FirstDialog", top).gameObject;
		title.PlayerSelect = Sprite("PlayerSelect", top, "player_dash1", -30, -10);

		// The button starts on start_en, and ButtonSpriteChanger holds both language names.
		var start = Sprite("StartBt", top, "start_en", 0, -20);
		var names = start.gameObject.AddComponent<ButtonSpriteChanger>();
		names.bt_jp_name = "start_jp";
		names.bt_en_name = "start_en";
		var slide = start.gameObject.AddComponent<TitleMoveAnim>();
		// The chained assignment turns on both the move and the color animation.
		slide.MoveFlg = slide.ColorFlg = true;
		// The button moves to y -30 over 0.8 seconds while its color goes from half alpha to white
		// over 1 second, with pinponRoop set.
		slide.moveSetting = new TitleMoveAnim.MoveSetting { y = -30, useTime = 0.8f, easeType = iTween.EaseType.easeOutQuart };
		slide.colorSetting = new TitleMoveAnim.ColorSetting { startColor = new Color(1, 1, 1, 0.5f), endColor = Color.white, useTime = 1f, pinponRoop = true };
		Text("NewText", top, "NEW", 10, -15).gameObject.AddComponent<NewText>().color = Color.white;
		Sprite<tk2dClippedSprite>("Background", top, "bg_0").gameObject.AddComponent<BGClippedSpriteChange>().texture = stageTextures;
		Sprite("Sky", top).gameObject.AddComponent<BGSpriteColor>();
		var soundBt = Sprite("SoundBt", top, "sound_on", 45, 25).gameObject.AddComponent<SoundBt>();
		soundBt.sound_on_name = "sound_on";
		soundBt.sound_off_name = "sound_off";
		soundBt.sound_audio = music;
		soundBt.sound_manager = sound;

		// HomePosition is a separate empty object at the same local spot, (30, 10) under
		// TitleScreen.
		var best = Add<BestScore>("BestScore", top, 30, 10);
		best.best_title_text = Text("BestTitle", best.gameObject, "BEST");
		best.best_score_text = Text("BestScoreText", best.gameObject);
		best.HomePosition = Obj("BestHome", top, 30, 10);
		var count = Add<PlayCount>("PlayCount", top, 30, 5);
		count.play_title_text = Text("PlayTitle", count.gameObject, "PLAY");
		count.play_count_text = Text("PlayCountText", count.gameObject);
		var tips = Add<Tips>("Tips", top, 0, -25);
		tips.text_text = new TextMesh[6];
		// Six tip lines step 2 units down, from TipsLine1 at y 0 to TipsLine6 at y -10, relative
		// to Tips.
		for (int i = 0; i < 6; i++) tips.text_text[i] = Text("TipsLine" + (i + 1), tips.gameObject, "", 0, -2f * i);
		tips.TipsPosition = Obj("TipsHome", top, 0, -25);
		tips.sound_manager = sound;
		tips.title_base = title;
		// One object carries the tk2dTextMesh, the TextMeshObject and the FrameRate, in that
		// order.
		var fps = Obj("FrameRate", top, -50, 28);
		fps.AddComponent<tk2dTextMesh>();
		fps.AddComponent<TextMeshObject>();
		fps.AddComponent<FrameRate>();

		var ranking = Add<Ranking>("Ranking", rank);
		ranking.title_base = title;
		ranking.chara_display = CharaData();
		// Five rows sit at y 20, 10, 0, -10 and -20 on the ranking screen. Each row holds Place at
		// x -40, Date at -20, Score at 10 and a Chara sprite at 35.
		ranking.rank_data_list = new RankData[5];
		for (int i = 0; i < 5; i++)
		{
			var row = Add<RankData>("Rank" + (i + 1), rank, 0, 20 - 10 * i);
			row.num_text = Text("Place", row.gameObject, "", -40);
			row.date_text = Text("Date", row.gameObject, "", -20);
			row.score_text = Text("Score", row.gameObject, "", 10);
			row.chara_sprite = Sprite("Chara", row.gameObject, "blank", 35);
			ranking.rank_data_list[i] = row;
		}
		// rank_1 to rank_5 receive the rows in list order, so rank_1 is the top row, at y 20.
		var tween = Add<iTweenTitle>("iTweenTitle", null);
		tween.rank_1 = ranking.rank_data_list[0].gameObject;
		tween.rank_2 = ranking.rank_data_list[1].gameObject;
		tween.rank_3 = ranking.rank_data_list[2].gameObject;
		tween.rank_4 = ranking.rank_data_list[3].gameObject;
		tween.rank_5 = ranking.rank_data_list[4].gameObject;
		title.itween_title = tween;

		var helpScene = Add<HelpScene>("Help", help);
		helpScene.title_base = title;
		helpScene.help_page_all = Obj("HelpPages", help);
		// Three pages, HelpPage1 to HelpPage3, sit at x 0, 3 and 6 under HelpPages; the HelpHand
		// is a child of the first page.
		helpScene.help_page = Sprites("HelpPage", helpScene.help_page_all, 3);
		Sprite("HelpHand", helpScene.help_page[0], "blank", 5, -5).gameObject.AddComponent<HelpHand>();
	}

	static void CharaSelect()
	{
		Common();
		var select = Add<SelectBase>("Select", null);
		select.fade = fade;
		select.sound_manager = sound;
		select.sound_audio = music;
		// Index 0 starts at 1 and the rest at 0; NecPoints holds 0, 500, 1000, 2000 and 3000 for
		// the five characters.
		select.UnlockFlg = new int[] { 1, 0, 0, 0, 0 };
		select.NecPoints = new int[] { 0, 500, 1000, 2000, 3000 };
		select.anime_names = charaClips;
		select.anime_fps = new float[] { 10, 12, 8, 14, 10 };
		// Three names, one for each of the three Stages collections and the three stageTextures;
		// stage_text starts on the first.
		select.stagetype = new string[] { "Normal", "Night", "Sky" };
		select.stage_text = Text("StageType", null, "Normal", 40, -25);
		var chara = select.CharaSelect = Obj("CharaSelect", null);
		select.Charactors = new GameObject[5];
		select.KeyCharactors = new UnlockDisplay[5];
		for (int i = 0; i < 5; i++)
		{
			// Five characters sit at x -40, -20, 0, 20 and 40, at y 10, each showing chara1_icon
			// to chara5_icon.
			var c = select.Charactors[i] = Sprite("Chara" + (i + 1), chara, "chara" + (i + 1) + "_icon", -40 + 20 * i, 10).gameObject;
			var key = select.KeyCharactors[i] = c.AddComponent<UnlockDisplay>();
			// CharaNo counts from 1 while PointText.data counts from 0: for i = 2, the object is
			// Chara3, its CharaNo is 3 and its data is 2.
			key.CharaNo = i + 1;
			key.Key = Sprite("Key", c).gameObject;
			var cost = Text("Cost", c, "", 0, -5);
			cost.gameObject.AddComponent<PointText>().selbase = select;
			cost.GetComponent<PointText>().data = i;
			key.Point = cost.gameObject;
			// Only the first character has its key and cost hidden at build, matching UnlockFlg[0]
			// = 1.
			if (i == 0)
			{
				key.Key.SetActive(false);
				key.Point.SetActive(false);
			}
		}
		select.image_anime = Add<tk2dAnimatedSprite>("CharaAnime", chara, 0, -5);
		var info = select.CharaDescription = Obj("Description", chara, 0, -15);
		var display = select.selectdisplay = Sprite("SelectDisplay", chara).gameObject.AddComponent<SelectDisplay>();
		display.text_name = Text("CharaName", info);
		display.text_name_sub = Text("CharaNameSub", info);
		display.text_Description = Text("CharaText", info, "", 0, -3);
		display.NameJapanese = new string[] { "モンスター", "ヴァンパイア", "ゴースト", "ニンジャ", "ウルフマン" };
		display.NameEnglish = new string[] { "Monster", "Vampire", "Ghost", "Ninja", "Wolfman" };
		display.DescriptionJapanese = new string[] { "バランス型", "体力が多い", "重力が弱い", "足が速い", "何でも得意" };
		display.DescriptionEnglish = new string[] { "All-rounder", "Extra lives", "Light gravity", "Fast runner", "Good at all" };
		display.life = new int[] { 3, 4, 2, 3, 5 };
		display.speed = new int[] { 2, 1, 2, 4, 5 };
		display.gravity = new int[] { 1, 2, 5, 3, 4 };
		// Three bars step 3 units down, at y -6, -9 and -12 under Description. Each one takes its
		// own object name as STATUS_US and holds five sprites, Bar1 to Bar5.
		string[] status = { "StatusLife", "StatusSpeed", "StatusGravity" };
		display.status = new StatusBarController[3];
		for (int i = 0; i < 3; i++)
		{
			var bar = display.status[i] = Add<StatusBarController>(status[i], info, 20, -6 - 3 * i);
			bar.STATUS_US = status[i];
			bar.Delay = 0.05f;
			bar.Bars = Sprites("Bar", bar.gameObject, 5);
		}

		var unlock = Add<UnlockLanguage>("UnlockDialog", null);
		select.UnlockDialog = unlock.gameObject;
		select.unlocklanguage = unlock;
		unlock.selectbase = select;
		unlock.targetObject = select.gameObject;
		// The dialog holds the same name arrays as the display, not copies of them.
		unlock.NameJapanese = display.NameJapanese;
		unlock.NameEnglish = display.NameEnglish;
		// Index 0 of both ability arrays is empty.
		unlock.AbilityJapanese = new string[] { "", "ライフ+1", "重力緩和", "速度上昇", "インク回復" };
		unlock.AbilityEnglish = new string[] { "", "Life +1", "Light gravity", "Speed up", "Ink recovery" };
		unlock.necpoints = "ポイントで解放";
		unlock.text_name = Text("UnlockName", unlock.gameObject);
		unlock.text_ability = Text("UnlockAbility", unlock.gameObject);
		unlock.text_necpoint = Text("UnlockCost", unlock.gameObject);
		unlock.image_anime = Add<tk2dAnimatedSprite>("UnlockAnime", unlock.gameObject);
		select.UnlockSuccessDialog = Sprite("UnlockSuccessDialog", null).gameObject;
		select.UnlockFailureDialog = Sprite("UnlockFailureDialog", null).gameObject;
		// Seven digits, type 1. The shop's own ShopPoints Number below sits at the same local spot
		// under the shop object.
		select.Point_Text = Number("Points", null, 7, 1, 40, 25);

		var shop = select.point_shop = Add<PointShop>("PointShop", null);
		// The chained assignment points both SelectBase.shopscene and PointShop.shop_scene at the
		// shop's own object.
		select.shopscene = shop.shop_scene = shop.gameObject;
		shop.select_base = select;
		shop.test1 = Text("TapjoyEarned", shop.gameObject);
		shop.test2 = Text("TapjoyTotal", shop.gameObject);
		shop.Point_Text = Number("ShopPoints", shop.gameObject, 7, 1, 40, 25);
		// UAWindow's 80 by 40 by 100 collider is the hit plane for VerticalScroll. The text
		// scrolls between y 15 and 75, and the scroll bar's UAStart and UAEnd objects mark the
		// same two heights.
		var ua = shop.UADialog = Obj("UADialog", shop.gameObject);
		var window = Obj("UAWindow", ua);
		window.AddComponent<BoxCollider>().size = new Vector3(80, 40, 100);
		var text = Text("UAText", ua, "", 0, 15);
		var agreement = text.gameObject.AddComponent<UserAgreementScroll>();
		agreement.text = text;
		agreement.text_object = Text("UATextBody", text.gameObject, "User agreement").gameObject;
		agreement.TopFade = Obj("UATop", ua, 0, 20);
		agreement.BottomFade = Obj("UABottom", ua, 0, -20);
		var scroll = ua.AddComponent<VerticalScroll>();
		scroll.cameraObject = cam;
		scroll.scroll = text.gameObject;
		scroll.hitPlane = window;
		scroll.startPositionY = 15;
		scroll.endPositionY = 75;
		var bar2 = Add<ScrollBar>("UABar", ua, 42, 0);
		bar2.StartObj = Obj("UAStart", ua, 0, 15);
		bar2.EndObj = Obj("UAEnd", ua, 0, 75);
		bar2.TargetObj = text.gameObject;
		bar2.Scroll = -30;
		bar2.PointSprite = Sprite("UABarKnob", bar2.gameObject, "blank", 0, 15).gameObject;
		bar2.cameraObject = cam;
		// The dialog is switched off after everything under it is wired, so it starts hidden.
		ua.SetActive(false);

		var movie = select.movie = Add<Movie>("Movie", null);
		movie.Frame = Sprite("MovieFrame", movie.gameObject).gameObject;
		// Each Movie group takes its own child sprites: Movie1 has one, Movie2 and Movie3 have two
		// each, and Movie4 and Movie5 have four each.
		movie.Movie1 = Obj("Movie1", movie.gameObject);
		movie.Movie2 = Obj("Movie2", movie.gameObject);
		movie.Movie3 = Obj("Movie3", movie.gameObject);
		movie.Movie4 = Obj("Movie4", movie.gameObject);
		movie.Movie5 = Obj("Movie5", movie.gameObject);
		movie.Movie1_0 = Sprite("Movie1_0", movie.Movie1).gameObject;
		movie.Movie2_0 = Sprite("Movie2_0", movie.Movie2).gameObject;
		movie.Movie2_1 = Sprite("Movie2_1", movie.Movie2).gameObject;
		movie.Movie3_0 = Sprite("Movie3_0", movie.Movie3).gameObject;
		movie.Movie3_1 = Sprite("Movie3_1", movie.Movie3).gameObject;
		movie.Movie4_0 = Sprite("Movie4_0", movie.Movie4).gameObject;
		movie.Movie4_1 = Sprite("Movie4_1", movie.Movie4).gameObject;
		movie.Movie4_2 = Sprite("Movie4_2", movie.Movie4).gameObject;
		movie.Movie4_3 = Sprite("Movie4_3", movie.Movie4).gameObject;
		movie.Movie5_0 = Sprite("Movie5_0", movie.Movie5).gameObject;
		movie.Movie5_1 = Sprite("Movie5_1", movie.Movie5).gameObject;
		movie.Movie5_2 = Sprite("Movie5_2", movie.Movie5).gameObject;
		movie.Movie5_3 = Sprite("Movie5_3", movie.Movie5).gameObject;

		// iTweenSelect receives the five character objects in order, the animation object, and
		// four buttons placed under CharaSelect.
		var tween = select.itween_select = Add<iTweenSelect>("iTweenSelect", null);
		tween.char_1 = select.Charactors[0];
		tween.char_2 = select.Charactors[1];
		tween.char_3 = select.Charactors[2];
		tween.char_4 = select.Charactors[3];
		tween.char_5 = select.Charactors[4];
		tween.chara_anime = select.image_anime.gameObject;
		tween.start_bt = Sprite("StartBt", chara, "start_en", 30, -25).gameObject;
		tween.movie_bt = Sprite("MovieBt", chara, "blank", -30, -25).gameObject;
		tween.shop_bt = Sprite("ShopBt", chara, "blank", -45, -25).gameObject;
		tween.title_bt = Sprite("TitleBt", chara, "blank", -50, 25).gameObject;
	}

	static void GameScene()
	{
		Common();
		// HUD is a child of the camera at local z 10, so every HUD object moves with the camera.
		var hud = Obj("HUD", cam.gameObject, 0, 0, 10);
		// One CharaData is shared by the Player and the PlayerBalloon.
		var charaData = CharaData();

		// The Player, its StartPoint and the MagnetArea all start at (160, 30) as separate root
		// objects. Only the Foot is a child of the Player's body.
		var player = Sprite<tk2dAnimatedSprite>("Player", null, "blank", 160, 30).gameObject.AddComponent<Player>();
		var body = player.gameObject;
		body.tag = "Player";
		body.AddComponent<Rigidbody>();
		body.AddComponent<SphereCollider>();
		body.AddComponent<CapsuleCollider>();
		// The Player starts in STATE_START.
		player.PlayerState = Player.STATE_START;
		player.chara_datas = charaData;
		player.PlayerObject = Obj("StartPoint", null, 160, 30);
		player.sound_manager = sound;
		player.smoke = Add<Smoke>("Smoke", body, -3, -2);
		player.smoke.gameObject.AddComponent<ParticleSystem>();
		player.InvincibleEffect = Add<ParticleSystem>("InvincibleEffect", body);
		var foot = Add<FootCollider>("Foot", body, 0, -3);
		foot.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		foot.Player = body;
		// Both Player fields receive the same FootCollider.
		player.foot_collider = player.foot_cllider = foot;
		var magnet = Add<PlayerTracking>("MagnetArea", null, 160, 30);
		magnet.player = player;
		magnet.tag = "PlayerMagnetArea";
		var area = magnet.gameObject.AddComponent<SphereCollider>();
		area.isTrigger = true;
		// The magnet area is a trigger sphere with radius 15, tagged PlayerMagnetArea.
		area.radius = 15;
		player.player_magnet_area = magnet.gameObject;
		// Six life sprites, Life1 to Life6, sit 3 units apart under Lives at HUD (-50, 24).
		player.life_sprite = Sprites("Life", Obj("Lives", hud, -50, 24), 6);

		var gauge = player.linegauge = Add<LineGauge>("LineGauge", hud, -40, 28);
		gauge.gauge = Sprite("Gauge", gauge.gameObject);
		gauge.gauge_sub = Sprite("GaugeSub", gauge.gameObject);
		var gaugeText = Text("ChalkGaugeText", hud, "", -40, 25).gameObject.AddComponent<ChalkGaugeText>();
		gaugeText.Japanese = "チョーク";
		gaugeText.English = "Chalk";
		gaugeText.JapaneseWhite = "ペン";
		gaugeText.EnglishWhite = "Pen";
		// The gauge's own object serves as chalkposition, which is where ChalkEffect is sent
		// below.
		player.chalkposition = gauge.gameObject;
		player.starposition = Sprite("StarIcon", hud, "blank", 20, 28).gameObject;

		// Both Player fields receive the same ChalkLineManager.
		var lines = player.chalk_line_manager = player.chalklinemanager = Add<ChalkLineManager>("ChalkLineManager", null);
		lines.line_gauge = gauge;
		lines.camera = cam;
		lines.sound_manager = sound;
		var draw = player.linedraw = Add<LineDrawController>("LineDraw", null);
		draw.camera = cam;
		draw.ParentObject = lines.gameObject;
		draw.line_gauge = gauge;
		draw.spider = Sprite("Spider", null);
		draw.spider.gameObject.AddComponent<SpiderIcon>();
		// One DrawLine object, tagged Line, carries the collider, the DrawLineObject and the
		// ChalkLine. draw.line_object and lines.chalk_model both point to components on it, and it
		// is then registered with Engine.Prefab.
		var line = Sprite("DrawLine", null);
		line.tag = "Line";
		line.gameObject.AddComponent<BoxCollider>();
		draw.line_object = line.gameObject.AddComponent<DrawLineObject>();
		var chalk = line.gameObject.AddComponent<ChalkLine>();
		chalk.sprite = line;
		lines.chalk_model = chalk;
		Engine.Prefab(line.gameObject);

		// The score has 8 digits, type 1. The PopScore has 4 digits, type 3, with plus set.
		var score = player.score = Add<Score>("Score", hud, 20, 28);
		score.text_mesh = Number("ScoreNum", score.gameObject, 8, 1, 10);
		var pop = Add<PopScore>("PopScore", null);
		pop.score_text = Number("PopNum", pop.gameObject, 4, 3);
		pop.score_text.plus = true;
		var getScore = score.get_score = Add<GetScore>("GetScore", hud, 20, 24);
		// getScore keeps the PopScore taken from what Engine.Prefab returns, not the component
		// made above.
		getScore.pop_score_prefab = Engine.Prefab(pop.gameObject).GetComponent<PopScore>();
		// Distance has 6 digits and Speed has 4, both type 2, on the top HUD row.
		player.distance_text = Number("Distance", hud, 6, 2, 0, 28);
		player.speed_display = Number("Speed", hud, 4, 2, -10, 28);
		// Three star effects fly to the StarIcon, and the chalk effect flies to the gauge.
		player.stareffect = Effect("StarEffect", player.starposition);
		player.starexeffect = Effect("StarExEffect", player.starposition);
		player.bigstareffect = Effect("BigStarEffect", player.starposition);
		player.chalkeffect = Effect("ChalkEffect", player.chalkposition);
		var dead = Sprite("DeathEffect", null, "player_dash1");
		dead.gameObject.AddComponent<Rigidbody>();
		dead.gameObject.AddComponent<DeadAnime>();
		// The death sprite carries a Rigidbody, a DeadAnime and an EffectDelete with a Delay of 2.
		dead.gameObject.AddComponent<EffectDelete>().Delay = 2f;
		player.death_effect = Engine.Prefab(dead.gameObject);

		// The signal starts on count3; its sprite field is its own tk2dSprite.
		var signal = Sprite("StartSignal", hud, "count3").gameObject.AddComponent<StartSignal>();
		signal.sprite = signal.GetComponent<tk2dSprite>();
		signal.player = player;
		signal.sound_manager = sound;
		signal.StartFlg = true;

		var info = player.cannon_info = Sprite("CannonInfo", hud).gameObject.AddComponent<CannonInfo>();
		var cannonBt = Sprite("CannonBt", hud, "blank", 45, -20).gameObject.AddComponent<CannonBt>();
		// The cannon button's hit box is 10 by 10 by 100.
		cannonBt.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 10, 100);
		cannonBt.cameraObject = cam;
		cannonBt.PowerText = Text("CannonPower", cannonBt.gameObject);
		var cannonGauge = Add<CannonGauge>("CannonGauge", hud, 45, -10);
		cannonGauge.cannon_bt = cannonBt;
		// Twenty power sprites, Power1 to Power20, step 3 units right, so the last sits at x 57
		// under CannonGauge.
		cannonGauge.gauge_list = Sprites("Power", cannonGauge.gameObject, 20);

		// Pause and Review are root objects, not children of the HUD.
		var pause = Sprite("Pause", null).gameObject.AddComponent<Pause>();
		pause.fade = fade;
		pause.sound_manager = sound;

		var review = Sprite("Review", null).gameObject.AddComponent<Review>();
		var result = Sprite("Result", hud).gameObject.AddComponent<Result>();
		result.review = review;
		result.fade = fade;
		result.sound_manager = sound;
		result.player = player;
		result.score = score;
		result.line_gauge = gauge;
		// Five result numbers stack 6 units apart, from y 12 down to -12. Each is type 3, and the
		// total has 8 digits.
		result.speed_text = Number("ResultSpeed", result.gameObject, 6, 3, 0, 12);
		result.distance_text = Number("ResultDistance", result.gameObject, 6, 3, 0, 6);
		result.star_text = Number("ResultStars", result.gameObject, 6, 3, 0, 0);
		result.total_text = Number("ResultTotal", result.gameObject, 8, 3, 0, -6);
		result.point_text = Number("ResultPoints", result.gameObject, 6, 3, 0, -12);
		result.frame = Sprite("ResultFrame", result.gameObject).gameObject;
		result.bt = Sprite("ResultButtons", result.gameObject, "blank", 0, -20).gameObject;
		result.send_score_bt = Sprite("SendScoreBt", result.bt).gameObject;
		player.result = result;
		var send = result.send_score = Sprite("SendScore", hud).gameObject.AddComponent<SendScore>();
		send.result = result;
		send.sound_manager = sound;
		send.total_score_text = Text("SendTotal", send.gameObject);
		send.send_text = Text("SendText", send.gameObject, "Send");
		send.cancel_text = Text("CancelText", send.gameObject, "Cancel");
		send.SendBt = Sprite("SendBt", send.gameObject).gameObject;
		var over = player.gameover_message = Sprite("GameOverMessage", hud).gameObject.AddComponent<GameOverMessage>();
		over.result = result;
		over.sound_manager = sound;

		// TouchAndMouse is wired after the pause, result, cannon button and line manager exist. It
		// is then handed back to the line manager and the result.
		var touch = player.touchandmouse = Add<TouchAndMouse>("TouchAndMouse", null);
		touch.SCROLL_FLG = true;
		touch.player = player;
		touch.fade = fade;
		touch.camera = cam;
		touch.chalk_line_manager = lines;
		touch.pause = pause;
		touch.result = result;
		touch.sound_audio = music;
		touch.cannon_bt = cannonBt;
		lines.touch_and_mouse = result.touch_and_mouse = touch;

		var map = Add<MapManager>("MapManager", null);
		map.camera_object = cam.gameObject;
		map.player = player;
		// EndlessMap starts at x 160, the same x as the Player.
		map.EndlessMap = Obj("EndlessMap", null, 160);
		map.Collection = Stages;

		for (int i = 0; i < 3; i++)
		{
			// Three tiles of each layer sit at x 0, 113.6 and 227.2. BackGround gets its own
			// MeshRenderer and three materials named normal, ex and white.
			var tile = Add<BackGround>("BackGround" + (i + 1), null, SCREEN_WIDTH * i, 0);
			tile.gameObject.AddComponent<MeshRenderer>();
			tile.camera_object = cam.gameObject;
			tile.player = player;
			tile.normal_material = new Material { name = "normal" };
			tile.ex_material = new Material { name = "ex" };
			tile.white_material = new Material { name = "white" };
			// The far layer sits at y 20 and switches among stageTextures; the move layer sits at
			// y -10 with ComMove set.
			var far = Sprite("BGScroll" + (i + 1), null, "bg_0", SCREEN_WIDTH * i, 20).gameObject.AddComponent<BGMultipleScroll>();
			far.camera_object = cam.gameObject;
			far.player = player;
			far.gameObject.AddComponent<BGSpriteChange>().texture = stageTextures;
			var move = Sprite("BGMove" + (i + 1), null, "blank", SCREEN_WIDTH * i, -10).gameObject.AddComponent<BackGroundMove>();
			move.camera_object = cam.gameObject;
			move.player = player;
			move.ComMove = true;
		}
		// The top layer sits at y 80, and the LongestFlag at (0, 10), both as root objects.
		var cloud = Sprite("BGScrollTop", null, "blank", 0, 80).gameObject.AddComponent<BGMultipleScrollTop>();
		cloud.camera_object = cam.gameObject;
		cloud.player = player;
		Sprite("LongestFlag", null, "blank", 0, 10).gameObject.AddComponent<LongestFlag>();

		var balloon = Add<PlayerBalloon>("PlayerBalloon", hud, 0, 26);
		balloon.player = player;
		balloon.chara_datas = charaData;
		balloon.Frame = Sprite("BalloonFrame", balloon.gameObject).gameObject;
		balloon.image_anime = Add<tk2dAnimatedSprite>("BalloonChara", balloon.Frame);
		balloon.height_text = Text("Height", balloon.Frame);
		// GroundPosition at y 0 and SkyPosition at y 132 are root objects, so their heights are
		// world values and do not move with the HUD balloon.
		balloon.GroundPosition = Obj("GroundPosition", null, 0, 0);
		balloon.SkyPosition = Obj("SkyPosition", null, 0, 132);
	}

	// the star and chalk pickup effect, flying to the HUD
	static MoveStarParticle Effect(string name, GameObject target)
	{
		// The ParticleSystem sits on the same object as MoveStarParticle. The object is registered
		// with Engine.Prefab, and the component built here is returned.
		var effect = Add<MoveStarParticle>(name, null);
		effect.particle = effect.gameObject.AddComponent<ParticleSystem>();
		effect.StarPosition = target;
		Engine.Prefab(effect.gameObject);
		return effect;
	}
}
