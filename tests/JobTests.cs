/*
 * Plays the intro and pond scenes frame by frame through Play and Engine and checks what a player
 * would see. The tests cover the logo fades, the menu's saved pond count and buttons, and the info
 * screen's bubbles. They also cover stones whose rings push leaves into the goal, moving to the
 * next layout, the music player, ambient effects and editor markers. Each test loads its scene
 * through Play.Load with a fixed random seed and a new preferences file, so no saved state carries
 * over. Taps are given in pond coordinates, and Play turns them into screen pixels.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {
	/// <summary>
	/// A point off the menu's buttons: a tap there starts nothing in the menu, yet it moves the
	/// info screen on.
	/// </summary>
	static readonly Vector3 Beside = new Vector3(820, 520, 0);

	[Fact]
	public void IntroFadesTheLogosAroundTheAnimationThenLoadsThePond() {
		Play.Load(0);
		var one = Play.Get<tk2dSprite>("Logo 1");
		var two = Play.Get<tk2dSprite>("Logo 2");
		var animation = Play.Get<tk2dAnimatedSprite>("Logo animation");
		float oneBefore = 0, twoBefore = 0, twoAfter = 0;
		// Runs at most 1000 frames, until the pond scene has loaded, and records the highest alpha
		// of each logo while the animation plays and after it.
		for (int i = 0; i < 1000 && Engine.LoadedScene == 0; i++) {
			if (animation.Playing) {
				oneBefore = Math.Max(oneBefore, one.color.a);
				twoBefore = Math.Max(twoBefore, two.color.a);
			} else
				twoAfter = Math.Max(twoAfter, two.color.a);
			Engine.Frame();
		}
		// Logo 1 must reach full alpha during the animation, and logo 2 only once the animation
		// has stopped.
		Assert.True(oneBefore >= 1 && twoBefore == 0 && twoAfter >= 1);
		Assert.Equal(1, Engine.LoadedScene);
		Assert.True(Play.Shown(Play.Get<StartMeny>("Start menu").StartButton));
	}

	[Fact]
	public void MenuShowsTheSavedCountAndStartBringsUpTheGame() {
		Play.Load(1, ponds: 7);
		var menu = Play.Get<StartMeny>("Start menu");
		// The count is shown as two digit sprites, tens then units: 7 gives (0, 7), and the later
		// test's 12 gives (1, 2).
		Assert.Equal((0, 7), (menu.siffror.img.spriteId, menu.siffror.img2.spriteId));
		var game = Play.Object("Game");
		Play.Tap(Beside);
		Engine.Run(1.5f);
		// The tap beside the buttons must have opened neither the game, the info screen nor a
		// quit.
		Assert.False(game.active || menu.infoScreen.Activated || Engine.QuitRequested);
		Assert.True(Play.Shown(menu.StartButton));

		Play.Tap(menu.StartButton.transform.position);
		Engine.Run(1.5f);
		Assert.True(game.active);
		Assert.Contains("play Track", Play.Output.ToString());
		Assert.False(Play.Shown(menu.StartButton));
		var pick = Play.Get<PickLevel>("Pick level");
		Assert.True(Play.Shown(pick.NextButton) && Play.Shown(pick.MenyButton) && pick.musikPlayer.active);
	}

	[Fact]
	public void QuitEndsTheRun() {
		Play.Load(1);
		Play.Tap(Play.Get<StartMeny>("Start menu").QuitButton.transform.position);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void InfoScreenShowsEachBubbleInTurnThenClosesAndTheBannerComesBack() {
		Play.Load(1);
		var menu = Play.Get<StartMeny>("Start menu");
		var info = menu.infoScreen;
		var banner = Play.Get<LoadImg>("Banner");
		Play.Tap(menu.InfoButton.transform.position);
		Engine.Run(1.2f);
		Assert.False(banner.AddActive);
		Assert.True(Play.Shown(info.TapImg));
		// Three taps beside step through the bubbles: bubble one with sprite 41, bubble two with
		// 42, then bubble one again with 44.
		foreach (var (bubble, id) in new[] { (info.BubblaOne, 41), (info.BubblaTwo, 42), (info.BubblaOne, 44) }) {
			Play.Tap(Beside);
			Assert.True(Play.Shown(bubble));
			Assert.Equal(id, bubble.GetComponent<tk2dSprite>().spriteId);
		}
		// A fourth tap hides the bubbles and the tap hint. After the 1.2 s fade, the screen is
		// closed and the banner is active again.
		Play.Tap(Beside);
		Assert.False(Play.Shown(info.BubblaOne) || Play.Shown(info.BubblaTwo) || Play.Shown(info.TapImg));
		Engine.Run(1.2f);
		Assert.False(info.Activated || Play.Shown(info.GetComponent<tk2dSprite>()));
		Assert.True(banner.AddActive);
	}

	[Fact]
	public void TapOnTheWaterThrowsAStoneThatSplashesIntoARing() {
		var game = Play.Game();
		var water = new Vector3(512, 300, 0);
		Play.Tap(water);
		// The second tap comes while the first stone is still in flight, and only one stone may be
		// in use.
		Play.Tap(water + Vector3.right * 30);
		Assert.Single(game.RegularStones, s => !s.Free);
		Engine.Run(1.5f);
		Assert.Contains("play Splash", Play.Output.ToString());
		// The ring must appear where the first tap landed, to three decimal places.
		Vector2 ring = game.Waterrings.Single(r => !r.Free).transform.position;
		Assert.Equal(0, Vector2.Distance(ring, water), 3);

		// A tap on the Forward button must not throw another stone.
		int busy = game.RegularStones.Count(s => !s.Free);
		Play.Tap(Play.Object("Forward").transform.position);
		Engine.Run(0.5f);
		Assert.Equal(busy, game.RegularStones.Count(s => !s.Free));
	}

	[Fact]
	public void RingsPushLeavesIntoTheGoalAndAFullGoalCleansesThePond() {
		var game = Play.Game();
		Vector3 goal = game.GoalPref.transform.position;
		var leaves = game.Leafs.Where(l => l.Active).ToList();
		Assert.Equal(leaves.Count, GH.LeafsNeeded);
		Assert.NotEmpty(leaves);

		// A splash 60 units right of the first leaf must push that leaf more than 20 units further
		// away within 3 s.
		Vector3 splash = leaves[0].transform.position + Vector3.right * 60;
		float before = Vector2.Distance(leaves[0].transform.position, splash);
		Play.Tap(splash);
		Engine.Run(3);
		Assert.True(Vector2.Distance(leaves[0].transform.position, splash) > before + 20);

		// Each stone is thrown behind a leaf at rest, on the side away from the goal.
		for (int taps = 0; taps < 40; taps++) {
			// Waits up to 500 frames for every leaf to stop. A leaf whose collider is off counts
			// as in the goal, so the loop ends once none is left or after 40 throws.
			for (int i = 0; i < 500 && leaves.Any(l => l.rigidbody.velocity.magnitude > 0); i++) Engine.Frame();
			Leaf leaf = leaves.FirstOrDefault(l => l.collider.enabled);
			if (leaf == null) break;
			Vector3 toGoal = goal - leaf.transform.position;
			toGoal.z = 0;
			toGoal.Normalize();
			Play.Tap(leaf.transform.position - toGoal * 50);
			Engine.Run(2.5f);
		}
		// All needed leaves are in the goal, and 3 s later the pond count is saved as 1, the done
		// screen shows and the banner is active.
		Assert.Equal(GH.LeafsNeeded, GH.LeafsInGoal);
		Engine.Run(3);
		Assert.Equal(1, PlayerPrefs.GetInt("PondC", 0));
		Assert.True(Play.Shown(game.doneLevel));
		Assert.True(game.LI.AddActive);
	}

	[Fact]
	public void NextCrossfadesToANewLayoutAndMenuBringsBackTheNewCount() {
		var game = Play.Game();
		var menu = Play.Get<StartMeny>("Start menu");
		var pick = Play.Get<PickLevel>("Pick level");
		GameObject first = game.BackgroundInUse;
		Play.Tap(pick.NextButton.transform.position);
		GameObject next = game.BackgroundInUse;
		Assert.NotSame(first, next);
		Engine.Run(1.5f);
		Assert.False(first);
		Assert.True(next.GetComponent<tk2dSprite>().color.a >= 1);
		var markers = next.GetComponentsInChildren<LevelItemScript>();
		var leaves = game.Leafs.Where(l => l.Active).ToList();
		Assert.Equal(GH.LeafsNeeded, leaves.Count);
		Assert.All(leaves, l => Assert.Contains(markers, m => m.Item == ItemsE.Leaf && Vector2.Distance(m.transform.position, l.transform.position) < 0.01f));
		Assert.Contains(markers, m => m.Item == ItemsE.Goal && Vector2.Distance(m.transform.position, game.GoalPref.transform.position) < 0.01f);

		// Writing 12 before going back to the menu makes the menu show the digits 1 and 2.
		PlayerPrefs.SetInt("PondC", 12);
		Play.Tap(pick.MenyButton.transform.position);
		Engine.Run(1.5f);
		Assert.False(game.gameObject.active);
		Assert.True(Play.Shown(menu.StartButton));
		Assert.Equal((1, 2), (menu.siffror.img.spriteId, menu.siffror.img2.spriteId));
		Assert.Equal("Menu theme", GH.soundHandler.BackGroundMusic.clip.name);

		Play.Tap(menu.StartButton.transform.position);
		Engine.Run(1.5f);
		Assert.True(game.gameObject.active);
		// Starting again returns to the layout reached by Next, not to the first one.
		Assert.Same(next, game.BackgroundInUse);
	}

	[Fact]
	public void LeavesOfTheLastPondCountNoMoreInTheNextOne() {
		// Seed 12 gives a different layout. Each leaf is pushed once, then Next is tapped and 60 s
		// pass. The goal count must match only the new pond's leaves that are in the goal, and no
		// pond is recorded as done.
		var game = Play.Game(12);
		foreach (Leaf leaf in game.Leafs.Where(l => l.Active).ToList()) {
			Play.Tap(leaf.transform.position + Vector3.right * 40);
			Engine.Run(0.5f);
		}
		Engine.Run(1.5f);
		Play.Tap(Play.Get<PickLevel>("Pick level").NextButton.transform.position);
		Engine.Run(60);
		Assert.Equal(game.Leafs.Count(l => l.Active && !l.collider.enabled), GH.LeafsInGoal);
		Assert.Equal(0, PlayerPrefs.GetInt("PondC", 0));
	}

	[Fact]
	public void MusicPlayerButtonsActOnTheTracksAndTheLabelFollows() {
		Play.Load(1);
		AudioSource music = GH.soundHandler.BackGroundMusic;
		Engine.Press(KeyCode.Space);
		Engine.Run(16);
		// The menu theme must still be playing after 16 s with a play time under 5 s.
		Assert.True(music.isPlaying && music.clip.name == "Menu theme" && music.time < 5);

		var player = Play.Get<MusikPlayer>("Music player");
		Play.Tap(Play.Get<StartMeny>("Start menu").StartButton.transform.position);
		Engine.Run(3);
		int song = GH.soundHandler.CurrentSong;
		Assert.Equal(player.NameImgId[song], player.soundtext.spriteId);
		Play.Tap(player.Pause.transform.position);
		float paused = music.time;
		Engine.Run(1);
		Assert.False(music.isPlaying);
		Play.Tap(player.Play.transform.position);
		Assert.True(music.isPlaying && music.time >= paused && music.time < paused + 0.1f);

		// Forward moves to (song + 3) % 4, so from song 0 it goes to 3, and BackWards brings it
		// back to 0.
		foreach (var (button, next) in new[] { (player.Forward, (song + 3) % 4), (player.BackWards, song) }) {
			Play.Tap(button.transform.position);
			Engine.Run(2.5f);
			Assert.Equal(next, GH.soundHandler.CurrentSong);
			Assert.Equal(player.NameImgId[next], player.soundtext.spriteId);
			Assert.Equal(GH.soundHandler.Musics[next], music.clip);
		}

		Engine.Press(KeyCode.Space);
		Engine.Run(13);
		// After Space and 13 s the player has moved on to (song + 1) % 4, with both music and
		// water sound playing.
		Assert.Equal((song + 1) % 4, GH.soundHandler.CurrentSong);
		Assert.Equal(player.NameImgId[(song + 1) % 4], player.soundtext.spriteId);
		Assert.True(music.isPlaying && GH.soundHandler.BackGroundWater.isPlaying);
	}

	[Fact]
	public void AmbientEffectsRunAndTheTimelineAnimationRemovesItself() {
		Play.Load(1);
		var glitter = Play.Get<tk2dSprite>("Glitter");
		var light = Play.Get<tk2dSprite>("Light");
		GameObject sparkle = Play.Object("Sparkle");
		Vector3 was = glitter.transform.position;
		float scale = light.scale.x;
		// After 6 s the glitter has moved, the light has changed scale and the sparkle object is
		// destroyed and gone from the engine's list.
		Engine.Run(6);
		Assert.NotEqual(was, glitter.transform.position);
		Assert.NotEqual(scale, light.scale.x);
		Assert.False(sparkle);
		Assert.DoesNotContain(sparkle, Engine.Objects);
	}

	[Fact]
	public void EditorMarkersAreDrawnInTheirColours() {
		Play.Load(1);
		var drawn = Engine.DrawGizmos();
		// Each level marker must be drawn as a cube at its position, green for a leaf and red for
		// any other item, and a white sphere must be drawn somewhere.
		foreach (var m in Play.Get<GameScript>("Game").BackgroundInUse.GetComponentsInChildren<LevelItemScript>())
			Assert.Contains(drawn, d => d.shape == "cube" && d.center.Equals(m.transform.position) && d.color.Equals(m.Item == ItemsE.Leaf ? Color.green : Color.red));
		Assert.Contains(drawn, d => d.shape == "sphere" && d.color.Equals(Color.white));
	}
}
