/*
 * Each test launches a run and drives it with typed commands and simulated contacts: the
 * countdown, the speed and distance readouts, the camera's bounds, drawing chalk segments with the
 * pointer and the ink they cost, then each pickup and hazard and what it does to the score, the
 * ink gauge, the lives and the player's state. Stage objects are built in place with Item and
 * touched through Contact instead of coming from a map section.
 */
using UnityEngine;
using Xunit;

/// <summary>The run, its chalk lines, pickups and hazards.</summary>
public class RunTests : GameTest
{
	/// <summary>
	/// Drawn segments are the children of ChalkLineManager, so their count is the number on screen.
	/// </summary>
	static int Segments() { return Obj("ChalkLineManager").transform.childCount; }

	/// <summary>
	/// A touch held six frames, two moves and a release; during a run this draws a segment between
	/// successive pointer positions.
	/// </summary>
	static void Drag() { Run("touch 500 300", "wait 6", "move 560 300", "move 560 340", "release"); }

	[Fact]
	public void CountdownRunsThreeTwoOneThenLaunchesThePlayerAndDrawing()
	{
		Load("GameScene");
		var player = Get<Player>("Player");
		// Held up as in Launched, since the blank start section has no ground.
		player.rigidbody.useGravity = false;
		player.rigidbody.velocity = Vector3.zero;
		// count3 on load, count2 after 52 frames, count1 after 50 more.
		Assert.Equal("count3", SpriteName("StartSignal"));
		Frames(52);
		Assert.Equal("count2", SpriteName("StartSignal"));
		Frames(50);
		Assert.Equal("count1", SpriteName("StartSignal"));
		// Drawing during the countdown leaves nothing and the player is still in the start state.
		Drag();
		Assert.Equal(0, Segments());
		Assert.Equal(Player.STATE_START, player.PlayerState);
		// After 144 frames in all the signal shows count0 and the player is launched at 70 across
		// and 10 up.
		Frames(42);
		Assert.Equal("count0", SpriteName("StartSignal"));
		Assert.Equal(Player.STATE_NORMAL, player.PlayerState);
		Assert.Equal(new Vector3(70, 10, 0), player.rigidbody.velocity);
		Drag();
		Assert.True(Segments() > 0);
	}

	[Fact]
	public void RunShowsDistanceAndSpeedAndTheCameraFollowsWithinItsBounds()
	{
		var player = Launched();
		Frames(50);
		// Fifty frames after launch the speed is 140 and the HUD shows it divided by ten, 14.
		Assert.Equal(140f, player.GetSpeed(), 0);
		Assert.Equal((int)player.GetSpeed() / 10, Get<Num>("Speed").num);
		Assert.InRange(player.max_speed, 139, 140);
		int max = player.max_speed;
		Assert.True(Get<ParticleSystem>("Smoke").isPlaying);
		int distance = Get<Num>("Distance").num;
		// Distance counts from x 160 in tens of units, so x 460 shows 30.
		Assert.Equal((int)((player.transform.position.x - 160) / 10), distance);
		Vector3 cam = Obj("Camera").transform.position;
		// the camera follows in the fixed step, before the body moves
		Assert.Equal(player.transform.position.x - 30 - 1.4f, cam.x, 3);
		// The camera keeps y at 0 while the player is within bounds.
		Assert.Equal(0f, cam.y);
		// Moving backwards leaves the distance and the top speed where they were and stops the
		// smoke.
		player.rigidbody.velocity = new Vector3(-10, 0, 0);
		Frames(10);
		Assert.Equal(distance, Get<Num>("Distance").num);
		Assert.False(Get<ParticleSystem>("Smoke").isPlaying);
		Assert.Equal(max, player.max_speed);
		// Following x 50 would put the camera at 18.6 and following y 200 at 200; it is clamped to
		// x 130 and y 100.
		player.transform.position = new Vector3(50, 200, 0);
		Frames(1);
		Assert.Equal(new Vector3(130, 100, 0), Obj("Camera").transform.position);
	}

	[Fact]
	public void DriveForcePushesOnlyWhileTheFootIsLanded()
	{
		var player = Launched();
		// Without ground the player stays still; the foot landing on a Block pushes it forward
		// within one frame.
		player.rigidbody.velocity = Vector3.zero;
		Frames(3);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Contact("OnTriggerEnter", Get<FootCollider>("Foot"), Item("Block", 160, 0).GetComponent<BoxCollider>());
		Frames(1);
		Assert.True(player.rigidbody.velocity.x > 5);
	}

	[Fact]
	public void DraggingDrawsSegmentsBetweenPointerPositionsCostingInk()
	{
		var player = Launched();
		player.rigidbody.velocity = Vector3.zero;
		Frames(1);
		var cam = Get<Camera>("Camera");
		// Touch at 500,300 and move to 560,300 after six frames.
		Run("touch 500 300", "wait 6", "move 560 300");
		Transform segment = Obj("ChalkLineManager").transform.GetChild(0);
		// The segment is centred on the screen midpoint 530,300, six world units long and flat.
		Vector3 mid = cam.ScreenToWorldPoint(new Vector3(530, 300, 0));
		Assert.Equal(mid.x, segment.position.x, 3);
		Assert.Equal(mid.y, segment.position.y, 3);
		Assert.Equal(6f, segment.localScale.x, 3);
		Assert.Equal(0f, segment.eulerAngles.z, 3);
		// Ink costs 0.0007 per unit, so six units leave 1 - 0.0042 = 0.9958.
		Assert.Equal(1f - 6 * 0.0007f, Get<LineGauge>("LineGauge").Point, 5);
		// Moving straight down the screen from 300 to 240 gives a segment at 270 degrees.
		Run("wait 1", "move 560 240");
		Assert.Equal(270f, Obj("ChalkLineManager").transform.GetChild(1).eulerAngles.z, 2);
		// With the gauge empty, the further moves draw nothing, leaving two segments.
		Get<LineGauge>("LineGauge").Point = 0;
		Run("wait 1", "move 600 240", "wait 1", "move 640 240", "release");
		Assert.Equal(2, Segments());
	}

	[Fact]
	public void SegmentsFadeAndVanishAndTheEraserClearsThemSooner()
	{
		Launched().rigidbody.velocity = Vector3.zero;
		Drag();
		var line = Obj("ChalkLineManager").transform.GetChild(0).GetComponent<tk2dSprite>();
		// After 140 frames a segment is still more than half opaque; by 180 it is gone.
		Frames(140);
		Assert.True(line.color.a > 0.5f);
		Frames(40);
		Assert.Equal(0, Segments());
		Drag();
		// The eraser clears fresh segments within 35 frames.
		Run("press TouchAndMouse ClickEraserBt", "wait 35");
		Assert.Equal(0, Segments());
	}

	[Fact]
	public void DrawingStopsWhenStoppedAndWhenTheFingerLifts()
	{
		var player = Launched();
		player.rigidbody.velocity = Vector3.zero;
		// While stopped a drag draws nothing; after DrawStart, moves without a new touch draw
		// nothing either.
		player.linedraw.DrawStop();
		Drag();
		Assert.Equal(0, Segments());
		player.linedraw.DrawStart();
		Run("move 600 300", "move 640 300", "wait 3");
		Assert.Equal(0, Segments());
	}

	[Fact]
	public void InkGaugeClampsAnimatesGainsSnapsLossesAndHealsUnderHalf()
	{
		Launched();
		var gauge = Get<LineGauge>("LineGauge");
		// Gains stop at 1: at full, +0.5 returns 0 and Point stays 1; -1.2 from 1 returns the -0.2
		// that goes below zero and leaves 0.
		Assert.Equal(0f, gauge.PlusPoint(0.5f));
		Assert.Equal(1f, gauge.Point);
		Assert.Equal(-0.2f, gauge.PlusPoint(-1.2f), 5);
		Frames(1);
		// A loss shows at once: PointData is 0 after one frame.
		Assert.Equal(0f, gauge.PointData);
		// A gain is shown 0.05 a frame, with GaugeSub's width following, so 0.5 is reached after
		// ten frames.
		gauge.PlusPoint(0.5f);
		Frames(1);
		Assert.Equal(0.05f, gauge.PointData, 5);
		Assert.Equal(0.05f, Obj("GaugeSub").transform.localScale.x, 5);
		Frames(10);
		Assert.Equal(0.5f, gauge.PointData, 5);
		// At 0.5 the heal skill adds nothing; at 0.3 it brings the gauge up into 0.33 to 0.34 over
		// 130 frames.
		gauge.HealSkill();
		Frames(130);
		Assert.Equal(0.5f, gauge.Point, 5);
		gauge.PlusPoint(-0.2f);
		Frames(130);
		Assert.InRange(gauge.Point, 0.33f, 0.34f);
	}

	[Fact]
	public void StarsScoreTenFifteenAndAHundredWithAFloatingScore()
	{
		var player = Launched();
		GameObject star = Item("Star", 0, 0), ex = Item("StarEx", 0, 0), big = Item("BigStar", 0, 0);
		star.AddComponent<Star>();
		big.AddComponent<BigStar>().move_star_particle = player.bigstareffect;
		// off screen a star stops but stays drawn, so that the camera sees it again
		big.AddComponent<MeshRenderer>();
		big.SendMessage("OnBecameInvisible");
		Assert.True(big.renderer.enabled);
		big.SendMessage("OnBecameVisible");
		Contact("OnTriggerEnter", player, star.collider);
		Frames(1);
		// A star makes one floating score showing 10.
		Assert.Equal(10, Assert.Single(Engine.Objects.FindAll(o => o.name == "PopScore(Clone)")).GetComponent<PopScore>().score_text.num);
		Contact("OnTriggerEnter", player, ex.collider);
		Contact("OnTriggerEnter", player, big.collider);
		Frames(30);
		// 10 for the star, 15 for the StarEx and 100 for the big star make 125.
		Assert.Equal(125, player.score.score);
		Assert.Equal(125, Get<Num>("ScoreNum").num);
		Assert.Null(Obj("Star"));
		Assert.Null(Obj("BigStar"));
		Assert.NotNull(Obj("BigStarEffect(Clone)"));
		Assert.Equal(new[] { "se_star", "se_star", "se_star_big" }, Get<AudioSource>("SoundManager").played.ConvertAll(c => c.name).ToArray());
	}

	[Fact]
	public void ChalkAddsInkAndFliesToTheGauge()
	{
		var player = Launched();
		// From 0.5 a chalk adds 0.3, giving 0.8 at once.
		player.linegauge.PlusPoint(-0.5f);
		Contact("OnTriggerEnter", player, Item("Chalk", 0, 0).AddComponent<Chalk>().collider);
		Assert.Equal(0.8f, player.linegauge.Point, 5);
		Frames(1);
		Assert.Null(Obj("Chalk"));
		// The chalk effect is parented to the gauge and reaches it within 50 frames.
		Assert.Equal(Obj("LineGauge").transform, Obj("ChalkEffect(Clone)").transform.parent);
		Frames(50);
		Near(Obj("LineGauge").transform.position, Obj("ChalkEffect(Clone)").transform.position);
		// a chalk that falls out of view stays drawn and is still removed at -5
		var fall = Item("Chalk", 0, 0).AddComponent<Chalk>();
		// With a body of its own the chalk falls for 60 frames and is destroyed on the way.
		fall.gameObject.AddComponent<MeshRenderer>();
		fall.gameObject.AddComponent<Rigidbody>();
		fall.gameObject.SendMessage("OnBecameInvisible");
		Assert.True(fall.renderer.enabled);
		Frames(60);
		Assert.True(fall == null);
	}

	[Fact]
	public void MagnetPullsStarsAlongItsCurveForTenSeconds()
	{
		var player = Launched();
		player.rigidbody.velocity = Vector3.zero;
		// A magnet turns on the MagnetArea around the player.
		Contact("OnTriggerEnter", player, Item("Magnet", 0, 0).AddComponent<Magnet>().collider);
		Frames(1);
		var area = Obj("MagnetArea");
		Assert.True(area.activeSelf);
		var star = Item("Star", player.transform.position.x + 12, 50).AddComponent<Star>();
		Frames(1);
		// A star entering the area leaves its height of 50 within 25 frames and reaches the area
		// 26 frames later.
		Contact("OnTriggerEnter", area.GetComponent<PlayerTracking>(), star.collider);
		Frames(25);
		Assert.NotEqual(50f, star.transform.position.y);
		Frames(26);
		Near(area.transform.position, star.transform.position);
		// The area is off again within about 500 frames of the pickup.
		Frames(450);
		Assert.False(area.activeSelf);
	}

	[Fact]
	public void SpeedUpLaunchesWithTwoSecondsOfInvincibility()
	{
		var player = Launched();
		player.rigidbody.velocity = Vector3.zero;
		// SpeedUp sets the velocity to 70 across and 20 up and starts invincibility with its
		// effect; invincibility is over within 102 frames.
		Contact("OnTriggerEnter", player, Item("SpeedUp", 0, 0).AddComponent<SpeedUp>().collider);
		Assert.Equal(new Vector3(70, 20, 0), player.rigidbody.velocity);
		Assert.True(Player.NoDamageflg);
		Assert.True(player.InvincibleEffect.isPlaying);
		Frames(102);
		Assert.False(Player.NoDamageflg);
	}

	[Fact]
	public void TheHugeItemGrowsThePlayerForEightSeconds()
	{
		var player = Launched();
		var sprite = player.GetComponent<tk2dAnimatedSprite>();
		// The huge item sets bigflg; 25 frames later the sprite is at 1.3 and the sphere radius at
		// 3.9, which is 3 times 1.3, and both return to 1 and 3 after 400 more.
		Contact("OnTriggerEnter", player, Item("HugeItem", 0, 0).collider);
		Assert.True(Player.bigflg);
		Frames(25);
		Assert.Equal(1.3f, sprite.scale.x, 4);
		Assert.Equal(3.9f, player.GetComponent<SphereCollider>().radius, 4);
		Frames(400);
		Assert.False(Player.bigflg);
		Assert.Equal(1f, sprite.scale.x, 4);
		Assert.Equal(3f, player.GetComponent<SphereCollider>().radius, 4);
	}

	[Fact]
	public void NeedlesCostALifeWithAFlashThenEndTheRun()
	{
		// StatusLife 1 gives two lives.
		PlayerPrefs.SetInt("StatusLife", 1);
		var player = Launched();
		var needle = Item("Needle", 0, 0).AddComponent<Needle>();
		Assert.Equal(2, Lives(player));
		// A needle takes one life and bounces the player up at 50.
		Contact("OnCollisionEnter", player, needle.collider);
		Assert.Equal(1, Lives(player));
		Assert.Equal(50f, player.rigidbody.velocity.y, 3);
		// A hit straight after does nothing; after 101 frames the next hit costs the last life and
		// ends the run.
		Contact("OnCollisionEnter", player, needle.collider);
		Assert.Equal(1, Lives(player));
		Frames(101);
		Contact("OnCollisionEnter", player, needle.collider);
		Assert.Equal(Player.STATE_RESULT, player.PlayerState);
		Assert.False(player.gameObject.activeSelf);
		Assert.Equal(0, Lives(player));
		Assert.NotNull(Obj("DeathEffect(Clone)"));
	}

	[Fact]
	public void FallingOffCostsALifeAndRelaunchesOrEndsTheRun()
	{
		PlayerPrefs.SetInt("StatusLife", 1);
		var player = Launched();
		player.linegauge.PlusPoint(-0.5f);
		// Dropping to y -11 costs a life and puts the player back 60 higher at 49, with the ink
		// refilled.
		player.transform.position = new Vector3(300, -11, 0);
		Frames(1);
		Assert.Equal(49f, player.transform.position.y, 3);
		Assert.Equal(1, Lives(player));
		Assert.Equal(1f, player.linegauge.Point);
		Assert.True(player.fallreturn);
		// The player stays held while fallreturn is set, then relaunches at 30 across and 40 up.
		Frames(31);
		Assert.False(player.fallreturn);
		Assert.True(player.rigidbody.useGravity);
		Assert.Equal(new Vector3(30, 40, 0), player.rigidbody.velocity);
		// The second fall takes the last life and the third ends the run.
		player.transform.position = new Vector3(300, -11, 0);
		Frames(1);
		Assert.Equal(0, Lives(player));
		player.transform.position = new Vector3(300, -11, 0);
		Frames(1);
		Assert.Equal(Player.STATE_RESULT, player.PlayerState);
	}
}
