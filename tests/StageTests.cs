/*
 * Tests for the stage's moving parts, each built by hand from tagged trigger objects with Item and
 * Child and driven by simulated contacts and frames: the falling rock, spears and pits, the spider
 * thread, trap searchers, cannons and their gauge, warps, the sections made ahead and removed
 * behind, the backgrounds, pause and the end of a run. Most wiring fields that a scene would set
 * are filled in directly before the first frame.
 */
using UnityEngine;
using Xunit;

/// <summary>Stage hazards, cannons, warps, the endless course, pause and game over.</summary>
public class StageTests : GameTest
{
	/// <summary>
	/// A tagged trigger at the parent's position, parented to it, carrying a new T.
	/// </summary>
	static T Child<T>(GameObject parent, string tag) where T : Component
	{
		var go = Item(tag, parent.transform.position.x, parent.transform.position.y);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	[Fact]
	public void AFallingRockDropsWhenThePlayerIsSeenStopsOnGroundAndRisesBack()
	{
		var player = Launched();
		// The rock itself is solid; its attack object starts off under it.
		var rock = Item("FallingRock", 300, 50);
		rock.GetComponent<BoxCollider>().isTrigger = false;
		rock.AddComponent<tk2dSprite>();
		var falling = rock.AddComponent<FallingRock>();
		falling.AtkObj = Item("DamageRock", 300, 45);
		falling.AtkObj.transform.parent = rock.transform;
		falling.AtkObj.SetActive(false);
		var searcher = Child<PlayerSearcher>(rock, "Untagged");
		// The searcher sends PlayerDetection to the rock when it sees the player.
		searcher.sendmessage = "PlayerDetection";
		var under = Child<FallingRockUnder>(rock, "Untagged");
		under.main_rock = falling;
		under.mysearcher = searcher.gameObject;
		var landing = Child<LandingPoint>(rock, "Untagged");
		landing.Parent = falling;
		Frames(1);
		// After a frame the landing point sits 2 below the rock, at 48.
		Assert.Equal(48f, landing.transform.position.y);
		// The landing point touching ground and the searcher seeing the player start the drop; the
		// landing point is destroyed within two frames.
		Contact("OnTriggerEnter", landing, Item("Block", 300, 0).collider);
		Contact("OnTriggerStay", searcher, player);
		Frames(2);
		Assert.True(landing == null);
		// The rock holds at 50 for 23 frames, then falls 3 a frame with its attack object on.
		Frames(23);
		Assert.Equal(50f, rock.transform.position.y);
		Frames(2);
		float drop = rock.transform.position.y;
		Assert.True(drop < 50);
		Frames(1);
		Assert.Equal(drop - 3, rock.transform.position.y);
		Assert.True(falling.AtkObj.activeSelf);
		// The part under the rock touching a Block stops it and turns the attack off.
		Contact("OnTriggerEnter", under, Item("Block", 300, 0).collider);
		float stopped = rock.transform.position.y;
		Assert.False(falling.AtkObj.activeSelf);
		// It rests 45 frames, then rises and is back at 50 by 115 frames.
		Frames(45);
		Assert.Equal(stopped, rock.transform.position.y);
		Frames(20);
		Assert.True(rock.transform.position.y > stopped);
		Frames(50);
		Assert.Equal(50f, rock.transform.position.y);
		// The part under the rock touching the player turns the rock into a trigger.
		Contact("OnTriggerEnter", under, player.collider);
		Assert.True(rock.GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void ARockPressesThePlayerDownWithoutCostingALife()
	{
		PlayerPrefs.SetInt("StatusLife", 1);
		var player = Launched();
		// A rock presses the player to -15 and the next frame puts it 60 higher, at 45, without
		// using a life.
		Contact("OnTriggerEnter", player, Item("FallingRock", 0, 0).collider);
		Assert.Equal(-15f, player.transform.position.y);
		Frames(1);
		Assert.Equal(45f, player.transform.position.y, 3);
		Assert.Equal(2, Lives(player));
	}

	[Fact]
	public void SpearsRiseToTheirEndAndPitsAreCoveredOnlyWhileBig()
	{
		var player = Launched();
		// Rising two a frame from 0, the spear is at 6 after three frames and rests at 10 once
		// past its end point at 9.
		var spear = Item("Needle", 300, 0).AddComponent<SpearTrap>();
		spear.EndPoint = Item("Untagged", 300, 9);
		var pit = new GameObject("Pit").AddComponent<PitFall>();
		pit.image = Item("Untagged", 0, 0);
		pit.block = Item("Block", 0, 0);
		Frames(3);
		Assert.Equal(6f, spear.transform.position.y);
		Frames(10);
		Assert.Equal(10f, spear.transform.position.y);
		// The pit's block is off until the player is big; then block and image turn on, and the
		// block goes off again when bigness ends.
		Assert.False(pit.block.activeSelf);
		Contact("OnTriggerEnter", player, Item("HugeItem", 0, 0).collider);
		Frames(1);
		Assert.True(pit.block.activeSelf);
		Assert.True(pit.image.activeSelf);
		Frames(400);
		Assert.False(pit.block.activeSelf);
	}

	[Fact]
	public void AThreadGrowsUntilItHitsSomethingAndRetractsWhenTheSpiderGoes()
	{
		var player = Launched();
		var thread = Item("Thread", 300, 0).AddComponent<Thread>();
		// The thread's sprite, spider body and decision part are wired by hand.
		thread.sprite = Child<tk2dSprite>(thread.gameObject, "Untagged");
		var spider = thread.spider = Item("Untagged", 300, 100);
		var body = spider.AddComponent<Rigidbody>();
		body.useGravity = false;
		var decision = Child<ThreadDecision>(thread.gameObject, "Untagged");
		decision.collider = thread;
		decision.spider = spider;
		decision.target = body;
		// After five frames the thread is at 10.
		Frames(5);
		Assert.Equal(10f, thread.transform.position.y);
		// After touching a Chalk and a Block the thread stays at 10.
		Contact("OnTriggerEnter", thread, Item("Chalk", 300, 10).collider);
		Contact("OnTriggerEnter", thread, Item("Block", 300, 10).collider);
		Frames(5);
		Assert.Equal(10f, thread.transform.position.y);
		// The decision part seeing the player sets returnflg and lets the spider fall.
		Contact("OnTriggerEnter", decision, player);
		Assert.True(thread.returnflg);
		Assert.True(body.useGravity);
		// Once the spider is gone the thread is removed within 400 frames.
		Object.Destroy(spider);
		Frames(400);
		Assert.Null(Obj("Thread"));
	}

	[Theory]
	[InlineData(false, 3, 3)]
	[InlineData(true, 1, 2)]
	public void ASearcherStartsItsTrapsAtOnceOrOneByOne(bool oneByOne, int first, int later)
	{
		var player = Launched();
		var trap = new GameObject("Trap").AddComponent<Trap>();
		// With delayflg off all three traps start at once; with it on one starts at first and
		// another after the 0.5 delay, two by 26 frames later.
		trap.delayflg = oneByOne;
		trap.delay = 0.5f;
		trap.Traps = new[] { Item("Needle", 0, 0), Item("Needle", 0, 0), Item("Needle", 0, 0) };
		foreach (GameObject t in trap.Traps) t.SetActive(false);
		var searcher = Child<PlayerSearcher>(trap.gameObject, "Untagged");
		searcher.sendmessage = "TrapStart";
		trap.TrapSwitch = searcher.gameObject;
		Frames(1);
		Contact("OnTriggerStay", searcher, player);
		Frames(2);
		Assert.Equal(first, System.Array.FindAll(trap.Traps, t => t.activeSelf).Length);
		// The searcher is destroyed once it has started the traps.
		Assert.True(searcher == null);
		Frames(26);
		Assert.Equal(later, System.Array.FindAll(trap.Traps, t => t.activeSelf).Length);
	}

	[Fact]
	public void ACannonHoldsThePlayerAndATapFiresTowardIt()
	{
		var player = Launched();
		Vector3 at = player.transform.position;
		// The cannon sits two units off the player.
		var cannon = Item("Cannon", at.x + 2, at.y + 2).AddComponent<Cannon>();
		Frames(1);
		// Entering holds the player still and hidden and shows the cannon info.
		Contact("OnTriggerEnter", player, cannon.collider);
		Assert.True(player.CannonFlg);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Assert.False(player.GetComponent<MeshRenderer>().enabled);
		Assert.True(Active("CannonInfo"));
		Frames(10);
		// Ten frames pull the player into the cannon.
		Assert.True(Vector3.Distance(cannon.transform.position, player.transform.position) < 0.5f);
		Run("touch 1000 500");
		// A touch fires toward the touched world point at 2.5 times the offset, restoring gravity
		// and the sprite and starting invincibility.
		Vector3 aim = (Get<Camera>("Camera").ScreenToWorldPoint(new Vector3(1000, 500, 0)) - player.transform.position) * 2.5f;
		Assert.Equal(aim.x, player.rigidbody.velocity.x, 3);
		Assert.Equal(aim.y, player.rigidbody.velocity.y, 3);
		Assert.False(player.CannonFlg);
		Assert.True(player.rigidbody.useGravity);
		Assert.True(player.GetComponent<MeshRenderer>().enabled);
		Assert.False(Active("CannonInfo"));
		Assert.True(Player.NoDamageflg);
		Assert.Equal("se_cannon_shot", Get<AudioSource>("SoundManager").played[1].name);
		player.rigidbody.useGravity = false;
		player.rigidbody.velocity = Vector3.zero;
		// Re-entering straight after the shot or 20 frames later does not catch the player.
		Run("release");
		Contact("OnTriggerEnter", player, cannon.collider);
		Frames(20);
		Contact("OnTriggerEnter", player, cannon.collider);
		Assert.False(player.CannonFlg);
		// Invincibility lasts past 145 frames and is over by 151; then the cannon catches the
		// player again.
		Frames(125);
		Assert.True(Player.NoDamageflg);
		Frames(6);
		Assert.False(Player.NoDamageflg);
		Contact("OnTriggerEnter", player, cannon.collider);
		Assert.True(player.CannonFlg);
	}

	[Fact]
	public void MovingCannonsFollowTheirPaths()
	{
		Launched();
		// MovePoint 1 swings between the start at 300 and its first point at 320; MovePoint 2 goes
		// to 320, back through 300 and on to its second point at 280. Each leg takes 102 frames.
		var cannon = Item("Cannon", 300, 0).AddComponent<Cannon>();
		cannon.MovePosition1 = Item("Untagged", 320, 0);
		cannon.MovePosition2 = Item("Untagged", 280, 0);
		cannon.MovePoint = 1;
		var parent = Item("Cannon", 300, 50).AddComponent<CannonParent>();
		parent.MovePosition1 = Item("Untagged", 320, 50);
		parent.MovePosition2 = Item("Untagged", 280, 50);
		parent.MovePoint = 2;
		Frames(102);
		Near(new Vector3(320, 0, 0), cannon.transform.position);
		Near(new Vector3(320, 50, 0), parent.transform.position);
		Frames(102);
		Near(new Vector3(300, 0, 0), cannon.transform.position);
		Near(new Vector3(300, 50, 0), parent.transform.position);
		Frames(102);
		Near(new Vector3(320, 0, 0), cannon.transform.position);
		Near(new Vector3(280, 50, 0), parent.transform.position);
	}

	[Fact]
	public void TheBigCannonsBarrelSweepsAndPausesWhenStopped()
	{
		Launched();
		var big = Item("CannonBig", 300, 0).AddComponent<CannonBig>();
		big.barrel_sprite = Child<tk2dSprite>(big.gameObject, "Untagged");
		// With a limit of 45 and speed 5 the barrel reaches 45 in ten frames, its sprite turning
		// with it, and five frames later is back at 20.
		big.MaxRotate = 45;
		big.RotateSpeed = 5;
		Frames(10);
		Assert.Equal(45f, big.GetBarrelRotate());
		Assert.Equal(45f, big.barrel_sprite.transform.localEulerAngles.z, 3);
		Frames(5);
		Assert.Equal(20f, big.GetBarrelRotate());
		// A stop of 0.2 holds the barrel at 20 for the next five frames.
		big.SetStopRotateTime(0.2f);
		Frames(5);
		Assert.Equal(20f, big.GetBarrelRotate());
	}

	[Fact]
	public void ThePowerGaugeFillsWhileTheCannonButtonIsHeld()
	{
		Launched();
		var button = Get<CannonBt>("CannonBt");
		// Counts the lit cells of the power gauge.
		int Lit() { return System.Array.FindAll(Get<CannonGauge>("CannonGauge").gauge_list, g => g.activeSelf).Length; }
		// TouchCheck hit-tests the mouse against the button: 100,600 misses and 1018,120 hits.
		Input.mousePosition = new Vector3(100, 600, 0);
		Assert.False(button.TouchCheck());
		Input.mousePosition = new Vector3(1018, 120, 0);
		Assert.True(button.TouchCheck());
		Frames(25);
		// One cell is lit per five power, so a power of 46 lights ten.
		Assert.Equal((int)(button.GetPower() - 1) / 5 + 1, Lit());
		Assert.True(Lit() > 8);
		// Releasing resets the gauge to one lit cell.
		Assert.True(button.ReleaseCheck());
		Frames(1);
		Assert.Equal(1, Lit());
	}

	[Fact]
	public void AWarpMovesThePlayerToTheExitAndClosesTheEntry()
	{
		var player = Launched();
		player.rigidbody.velocity = Vector3.zero;
		var warp = new GameObject("Warp").AddComponent<WarpPoint>();
		warp.inObj = Item("Untagged", 300, 40);
		warp.exitObj = Item("Untagged", 500, 90);
		var entry = Item("Untagged", 300, 40).AddComponent<WarpCollider>();
		entry.Parent = warp;
		entry.exitobj = warp.exitObj;
		warp.inCollider = entry.gameObject;
		Frames(1);
		// The exit stays at zero width until the entry is used.
		Assert.Equal(0f, warp.exitObj.transform.localScale.x);
		// Entering moves the player to the exit at once.
		Contact("OnTriggerEnter", entry, player);
		Frames(1);
		Assert.Equal(new Vector3(500, 90, 0), player.transform.position);
		// Five frames later the exit is full size, the entry shrunk and its collider destroyed.
		Frames(5);
		Assert.Equal(1f, warp.exitObj.transform.localScale.x);
		Assert.Equal(0f, warp.inObj.transform.localScale.x);
		Assert.True(entry == null);
		// The camera lags behind the jump and reaches 470,48 within 50 more frames.
		Assert.True(Obj("Camera").transform.position.x < 400);
		Frames(50);
		Near(new Vector3(470, 48, 0), Obj("Camera").transform.position);
	}

	[Fact]
	public void SectionsAreMadeAheadRemovedBehindAndSkinnedByTheStageType()
	{
		var section = new GameObject("Section");
		var parts = section.AddComponent<MapParts>();
		var block = new GameObject("Block");
		block.transform.parent = section.transform;
		var sprite = block.AddComponent<tk2dSprite>();
		sprite.Collection = Scenes.Art;
		var changer = block.AddComponent<ObjectChanger>();
		changer.parent = parts;
		changer.subdata = Scenes.Art;
		// The one section is registered under all 96 map part names, so any pick loads it.
		for (int i = 0; i < 96; i++) Resources.Register("MapParts/MapParts" + i, section);
		var player = Launched();
		var stage = Scenes.Stages[PlayerPrefs.GetInt("PlayStageType", 0)];
		var made = Engine.Objects.FindAll(o => o.name == "Section(Clone)");
		// Sections start at 160 and are made 113.6 apart.
		Assert.Equal(new[] { 160f, 273.6f, 387.2f }, made.ConvertAll(o => (float)System.Math.Round(o.transform.position.x, 1)).ToArray());
		foreach (GameObject o in made)
		{
			// Each block's sprite collection is switched to the stage type's, keeping the sprite
			// name chalk_base.
			Assert.Same(stage, o.transform.GetChild(0).GetComponent<tk2dSprite>().Collection);
			Assert.Equal("chalk_base", o.transform.GetChild(0).GetComponent<tk2dSprite>().CurrentSpriteName);
		}
		// At x 700 the sections run from 614.4 to 955.2, those behind having been removed.
		player.transform.position = new Vector3(700, 30, 0);
		Frames(6);
		made = Engine.Objects.FindAll(o => o.name == "Section(Clone)");
		// the section under the player (614.4 to 728) stays until the player has passed it
		Assert.Equal(new[] { 614.4f, 728f, 841.6f, 955.2f }, made.ConvertAll(o => (float)System.Math.Round(o.transform.position.x, 1)).ToArray());
		// Past 728 the section from 614.4 is removed, leaving 728 the first.
		player.transform.position = new Vector3(730, 30, 0);
		Frames(1);
		Assert.Equal(728f, Obj("Section(Clone)").transform.position.x, 1);
	}

	[Fact]
	public void BackgroundsLoopDriftAndFollowTheStageType()
	{
		// The backgrounds' skin and material follow the stage type, and the record flag stands at
		// the saved record's x of 500.
		PlayerPrefs.SetFloat("LongestRecord", 500);
		var player = Launched();
		string skin = "bg_" + PlayerPrefs.GetInt("PlayStageType", 0);
		Assert.Equal(skin, SpriteName("BGScroll1"));
		Assert.Equal("normal", Get<MeshRenderer>("BackGround1").material.name);
		Assert.Equal(500f, Obj("LongestFlag").transform.position.x);
		float far = Obj("BGScroll2").transform.position.x;
		player.transform.position = new Vector3(600, 30, 0);
		Frames(3);
		float cam = Obj("Camera").transform.position.x;
		// After a jump to 600 each background is kept within -56.8 to +340.8 of the camera and the
		// far layer has drifted forward.
		for (int i = 1; i <= 3; i++) Assert.InRange(Obj("BackGround" + i).transform.position.x, cam - 56.8f, cam + 340.8f);
		Assert.True(Obj("BGScroll2").transform.position.x > far);
	}

	[Fact]
	public void PauseStopsTimeShowsTheBannerAndResumes()
	{
		var player = Launched();
		// Pausing stops time, shows the banner and icon and freezes the player.
		Run("press TouchAndMouse ClickPauseBt");
		Assert.True(Active("Pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AndroidAdMobController.banners[0].shown);
		Assert.True(DirectTapPluginAndroid.Icon.showing);
		Vector3 at = player.transform.position;
		Frames(20);
		Assert.Equal(at, player.transform.position);
		// Restart hides them and restores time after one frame; the escape key toggles pause.
		Run("press Pause ClickRestartBt", "wait 1");
		Assert.False(Active("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AndroidAdMobController.banners[0].shown);
		Assert.False(DirectTapPluginAndroid.Icon.showing);
		Run("key escape");
		Assert.Equal(0f, Time.timeScale);
		Run("key escape");
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("ClickRetryBt", "GameScene")]
	[InlineData("ClickTitleBt", "Title")]
	[InlineData("ClickSelectBt", "CharaSelect")]
	public void PauseButtonsLeaveTheRun(string button, string scene)
	{
		PlayerPrefs.SetInt("StartTitle", 1);
		var player = Launched();
		// Each pause button loads its scene, destroying the player, resets time to 1 and clears
		// StartTitle.
		Run("press TouchAndMouse ClickPauseBt", "press Pause " + button, "wait 20");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.True(player == null);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("StartTitle", 0));
	}

	[Theory]
	[InlineData(100f, 400f)]
	[InlineData(1000f, 1000f)]
	public void DeathSavesALongerRecordAndTheResultOpensAfterTheMessage(float record, float saved)
	{
		PlayerPrefs.SetFloat("LongestRecord", record);
		var player = Launched();
		// A fall at x 400 ends the run within two frames with the death effect there.
		player.transform.position = new Vector3(400, -11, 0);
		Frames(2);
		Assert.Equal(Player.STATE_RESULT, player.PlayerState);
		Assert.Equal(400f, Obj("DeathEffect(Clone)").transform.position.x);
		// The record is an x position and only grows: 100 becomes 400, 1000 stays.
		Assert.Equal(saved, PlayerPrefs.GetFloat("LongestRecord", 0));
		Assert.Equal("se_gameover", Get<AudioSource>("SoundManager").played[0].name);
		// The game-over message moves 28 left over ten frames.
		float x = Obj("GameOverMessage").transform.position.x;
		Frames(10);
		Assert.Equal(x - 28, Obj("GameOverMessage").transform.position.x, 2);
		// The result opens between 127 and 132 frames after the death, and the effect is gone 100
		// frames later.
		Frames(115);
		Assert.False(Active("Result"));
		Frames(5);
		Assert.True(Active("Result"));
		Frames(100);
		Assert.Null(Obj("DeathEffect(Clone)"));
	}
}
