// The objects that the game's two scenes hold, laid out in code with blank placeholder art: each
// sprite is only an id and a size. Positions are in the camera's native 1024x768 space.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Register must run before Engine.LoadScene, which calls the scene at the given index. Intro is
/// index 0, the one the host loads first, and Pond is index 1. While a scene method runs, the
/// engine wakes nothing, so components can be wired here in any order; they wake afterwards, in the
/// order their objects were made.
/// </summary>
public static class Scenes {
	// Colliders of the pond sit on a layer outside DropStone's mask, so that a tap on the water
	// throws a stone; the one over the music player sits on the default layer, which is inside it.
	const int PondLayer = 8;
	// The water's surface: DropStone throws at z -110, and a stone splashes 30 further in.
	static readonly Vector3 Surface = new Vector3(0, 0, -80);

	public static void Register() {
		// The taps the host types are in these 1280x720 screen pixels, not in the 1024x768 space
		// the layouts below use.
		Screen.width = 1280;
		Screen.height = 720;
		// Clearing first keeps the indices fixed: a second Register still leaves Intro at 0 and
		// Pond at 1, rather than appending copies at 2 and 3.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(Intro);
		Engine.Scenes.Add(Pond);
	}

	/// <summary>
	/// The parent is set before the local position, so x and y are offsets from the parent when one
	/// is given. z always starts at 0, and objects that need depth have it set afterwards.
	/// </summary>
	static GameObject Obj(string name, float x, float y, Transform parent = null) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// The id only picks blank placeholder art, so sprites may share one: Logo 1, Leaf, Tens and
	/// Ones all use id 0.
	/// </summary>
	static tk2dSprite Sprite(string name, float x, float y, int id, float w, float h, Transform parent = null) {
		var s = Obj(name, x, y, parent).AddComponent<tk2dSprite>();
		s.spriteId = id;
		s.size = new Vector2(w, h);
		return s;
	}

	/// <summary>
	/// w, h and d are the box's size along x, y and z. trigger gives a trigger collider, as for the
	/// ring pieces and the goal, rather than a solid one, as for the leaf, the music player cover
	/// and the banner.
	/// </summary>
	static BoxCollider Box(GameObject g, float w, float h, float d, bool trigger) {
		var b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(w, h, d);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>
	/// Both logos and the animation share the centre of the native space, 512x384, half of
	/// 1024x768; the animation starts at alpha 0.
	/// </summary>
	static void Intro() {
		var fead = new GameObject("Intro").AddComponent<StartScreenFead>();
		fead.spriteOne = Sprite("Logo 1", 512, 384, 0, 400, 200);
		fead.spriteTwo = Sprite("Logo 2", 512, 384, 1, 400, 200);
		var animation = Obj("Logo animation", 512, 384).AddComponent<tk2dAnimatedSprite>();
		animation.spriteId = 2;
		animation.size = new Vector2(400, 200);
		animation.color = new Color(1, 1, 1, 0);
		animation.clipLengths.Add(2);
		fead.Animation = animation;
		fead.LoadingBar = Sprite("Loading bar", 512, 100, 3, 600, 30);
	}

	static void Pond() {
		// The game object is made first, so that it is awake, with its pools, before the menu
		// hides it.
		var game = new GameObject("Game");
		var gs = game.AddComponent<GameScript>();
		game.AddComponent<DropStone>();

		var camera = new GameObject("Camera");
		var native = camera.AddComponent<tk2dCamera>();
		// The native size matches the 1024x768 space the positions here use; the anchor is the
		// camera's child at local 0, 0.
		native.nativeResolutionWidth = 1024;
		native.nativeResolutionHeight = 768;
		camera.AddComponent<GameHelper>().Anchor = Obj("Anchor", 0, 0, camera.transform).AddComponent<tk2dCameraAnchor>();
		Sprite("Cursor glow", 0, 0, 90, 40, 40).gameObject.AddComponent<FollowMouse>();

		var sh = new GameObject("Sound").AddComponent<SoundHandler>();
		// Every source is a child of the Sound object. Music and Water loop, so Advance starts
		// them over at their clip's end. The three effect sources don't loop, so a clip on one of
		// them stops and rewinds to 0 when it ends.
		AudioSource Source(string name, bool loop) {
			var a = Obj(name, 0, 0, sh.transform).AddComponent<AudioSource>();
			a.loop = loop;
			return a;
		}
		sh.BackGroundMusic = Source("Music", true);
		sh.BackGroundWater = Source("Water", true);
		sh.soundSourses = new List<AudioSource> { Source("Effects 1", false), Source("Effects 2", false), Source("Effects 3", false) };
		// Clip lengths are in seconds, and Advance measures play time against them. At a step of
		// 0.02 s and pitch 1, Splash 1 ends after about 50 frames, and the 60-second menu theme
		// starts over about every 3000.
		sh.MenyMusic = new AudioClip("Menu theme", 60);
		sh.Musics = new List<AudioClip> { new AudioClip("Track 1", 120), new AudioClip("Track 2", 100), new AudioClip("Track 3", 90), new AudioClip("Track 4", 110) };
		sh.SplachSounds = new List<AudioClip> { new AudioClip("Splash 1", 1), new AudioClip("Splash 2", 1.2f) };
		// BackGroundWater is the looping source; BackgroundWater, with a lower-case g, is the list
		// of its three clips.
		sh.BackgroundWater = new List<AudioClip> { new AudioClip("Water 1", 30), new AudioClip("Water 2", 40), new AudioClip("Water 3", 35) };

		// Prefabs of the game object's pools.
		var stone = Sprite("Stone", 0, 0, 17, 40, 40);
		stone.gameObject.AddComponent<Stone>().rotspeed = 120;
		// MakePrefab takes the stone and its children out of the engine's objects, so it never
		// wakes, starts or updates; only copies run.
		gs.RegularStone = Engine.MakePrefab(stone.gameObject);

		var ring = new GameObject("Water ring");
		ring.AddComponent<WaterRingPiceHandler>();
		// Twelve pieces turned by i × 30 degrees close a full circle, from 0 for the first to 330
		// for the last. Each piece holds two arc sprites at the same spot, img and useimg, and
		// useimg's renderer is off.
		for (int i = 0; i < 12; i++) {
			var piece = Obj("Ring piece", 0, 0, ring.transform);
			piece.transform.Rotate(Vector3.forward * i * 30);
			var wp = piece.AddComponent<WaterRingPice>();
			wp.img = Sprite("Ring arc", 0, 1, 5, 40, 10, piece.transform);
			wp.useimg = Sprite("Ring arc", 0, 1, 5, 40, 10, piece.transform);
			wp.useimg.renderer.enabled = false;
			// The box is a child of img, not of the piece, so it moves and turns with img. On top
			// of its 40-unit width, it has a localScale of 60 along x.
			var box = Obj("Ring box", 0, 0, wp.img.transform);
			box.layer = PondLayer;
			box.transform.localScale = new Vector3(60, 1, 1);
			wp.Box = Box(box, 40, 10, 200, true);
			box.AddComponent<TriggerActive>();
		}
		// MakePrefab returns the ring's root object; the pool field takes its
		// WaterRingPiceHandler, not the object.
		gs.WaterRing = Engine.MakePrefab(ring).GetComponent<WaterRingPiceHandler>();

		var leaf = Sprite("Leaf", 0, 0, 0, 50, 50).gameObject;
		// The leaf has no parent, so setting its world position to Surface moves it from z 0 to
		// -80.
		leaf.transform.position = Surface;
		leaf.layer = PondLayer;
		Box(leaf, 40, 40, 20, false);
		leaf.AddComponent<Rigidbody>();
		leaf.AddComponent<Leaf>();
		gs.Leafimg = Engine.MakePrefab(leaf);

		var goal = Sprite("Goal", 0, 0, 4, 140, 140).gameObject;
		goal.transform.position = Surface;
		var trigger = Obj("Goal trigger", 0, 0, goal.transform);
		trigger.layer = PondLayer;
		Box(trigger, 100, 100, 100, true);
		trigger.AddComponent<OnTriggerEnterScript>();
		// Goal is added to the prefab root after MakePrefab, and GoalPref holds that component.
		// OnTriggerEnterScript sits on the child trigger, not on the root.
		gs.GoalPref = Engine.MakePrefab(goal).AddComponent<Goal>();

		// levels starts empty. Each background gets 24 leaf numbers (12 x, y pairs) and 4 goal
		// numbers (2 pairs), and the three use sprite ids 10 to 12.
		gs.levels = new List<LevelBuild>();
		gs.BackGrounds = new List<GameObject> {
			Background("Pond 1", 10, new[] { 200, 200, 300, 450, 420, 250, 520, 520, 600, 330, 700, 480, 760, 250, 330, 600, 860, 420, 480, 160, 640, 620, 250, 380 }, new[] { 880, 640, 140, 620 }),
			Background("Pond 2", 11, new[] { 150, 300, 260, 520, 380, 300, 470, 600, 560, 200, 640, 420, 820, 560, 720, 300, 880, 280, 300, 180, 560, 520, 420, 440 }, new[] { 880, 140, 160, 650 }),
			Background("Pond 3", 12, new[] { 230, 250, 340, 540, 450, 380, 540, 180, 620, 560, 720, 380, 820, 200, 860, 520, 180, 480, 400, 230, 660, 260, 520, 460 }, new[] { 150, 150, 870, 640 }),
		};

		// The start menu with the count of cleansed ponds, and the info screen.
		var menu = new GameObject("Start menu");
		var sm = menu.AddComponent<StartMeny>();
		Sprite("Title", 512, 560, 33, 500, 120, menu.transform);
		sm.StartButton = Sprite("Start", 512, 400, 30, 160, 160, menu.transform);
		sm.InfoButton = Sprite("Info", 402, 240, 31, 100, 100, menu.transform);
		sm.QuitButton = Sprite("Quit", 622, 240, 32, 100, 100, menu.transform);
		var count = Obj("Count", 512, 660, menu.transform);
		sm.siffror = count.AddComponent<Siffror>();
		// Tens and Ones sit 30 to either side of Count.
		sm.siffror.img = Sprite("Tens", -30, 0, 0, 60, 80, count.transform);
		sm.siffror.img2 = Sprite("Ones", 30, 0, 0, 60, 80, count.transform);
		sm.Game = game;

		var info = Sprite("Info screen", 512, 384, 40, 1024, 768);
		var isc = sm.infoScreen = info.gameObject.AddComponent<InfoScreenScript>();
		isc.BubblaOne = Sprite("Bubble 1", 330, 480, 41, 320, 160).gameObject.AddComponent<PupUp>();
		isc.BubblaTwo = Sprite("Bubble 2", 700, 300, 42, 320, 160).gameObject.AddComponent<PupUp>();
		isc.TapImg = Sprite("Tap to go on", 900, 80, 43, 140, 60);
		// The first and third steps both name bubble 0, with image ids 41 and 44. The second names
		// bubble 1 with 42, the id that Bubble 2 starts on.
		isc.Nr = new List<BubblaOrder> { new BubblaOrder { BubblaNR = 0, BubblaImgNR = 41 }, new BubblaOrder { BubblaNR = 1, BubblaImgNR = 42 }, new BubblaOrder { BubblaNR = 0, BubblaImgNR = 44 } };

		// Next, Menu and the music player, which show once the game is on.
		var pl = sm.pl = new GameObject("Pick level").AddComponent<PickLevel>();
		pl.GS = gs;
		pl.GameMenyStart = sm;
		pl.NextButton = Sprite("Next", 944, 690, 50, 120, 80);
		pl.MenyButton = Sprite("Menu", 80, 690, 51, 120, 80);
		var player = pl.musikPlayer = Obj("Music player", 512, 50);
		var mp = player.AddComponent<MusikPlayer>();
		mp.GS = gs;
		// Each button is a 60x60 child of the player at local y 0, with Toolkit set. Play and
		// Pause share x -75.
		KButton Button(string name, float x, int id) {
			var b = Sprite(name, x, 0, id, 60, 60, player.transform).gameObject.AddComponent<KButton>();
			b.Toolkit = true;
			return b;
		}
		mp.BackWards = Button("Back", -150, 52);
		mp.Play = Button("Play", -75, 53);
		mp.Pause = Button("Pause", -75, 54);
		mp.Forward = Button("Forward", 0, 55);
		mp.soundtext = Sprite("Track name", 130, 0, 60, 160, 40, player.transform);
		// There are four name ids, as many as the four Musics clips, and the track-name sprite
		// starts on the first, 60.
		mp.NameImgId = new List<int> { 60, 61, 62, 63 };
		// The cover sits at local x -20, so its 400-unit width spans -220 to 180 and its height
		// spans -40 to 40. That covers all four buttons, whose sprites reach from -180 to 30.
		Box(Obj("Music player cover", -20, 0, player.transform), 400, 80, 50, false);

		gs.doneLevel = Sprite("Pond cleansed", 512, 450, 2, 400, 200).gameObject.AddComponent<PupUp>();

		// The banner: a plain renderer whose texture LoadImg swaps, and a button on its collider.
		var banner = Obj("Banner", 512, 728);
		banner.AddComponent<Renderer>();
		// At y 728, the 75-unit box reaches from 690.5 to 765.5, just under the native top of 768.
		Box(banner, 480, 75, 10, false);
		var li = banner.AddComponent<LoadImg>();
		li.button = banner.AddComponent<KButton>();
		// One LoadImg is shared by the game, the menu and the info screen.
		gs.LI = sm.LI = isc.LI = li;

		// Ambient effects.
		for (int i = 0; i < 2; i++) {
			var glitter = Sprite("Glitter", 0, 0, 70, 20, 20).gameObject.AddComponent<RandomGlitter>();
			glitter.ASpeed = 0.8f;
			glitter.min = new Vector2(60, 60);
			glitter.max = new Vector2(960, 700);
			glitter.RandMovSpeedMax = 10;
			glitter.randomTime = 2;
			glitter.RotationPower = 40;
			glitter.Scale = new Vector2(0.5f, 1);
			glitter.img = new List<int> { 70, 71 };
		}
		var light = Sprite("Light", 700, 600, 72, 300, 300).gameObject.AddComponent<ScaleAndARandomScript>();
		light.AlphaRange = new Vector2(0.2f, 0.6f);
		light.ScaleRange = new Vector2(0.8f, 1.2f);
		var mist = Sprite("Mist", 100, 500, 73, 400, 120).gameObject;
		mist.AddComponent<MoveToLeft>();
		// Mist carries both MoveToLeft and its own ScaleAndARandomScript. Its alpha range runs
		// from -0.3 to 0.5, where the light's runs from 0.2 to 0.6.
		var fog = mist.AddComponent<ScaleAndARandomScript>();
		fog.AlphaRange = new Vector2(-0.3f, 0.5f);
		fog.ScaleRange = new Vector2(0.9f, 1.1f);
		// The timeline has two stages: the first ends at an alpha drawn from 0.8 to 1, the second
		// at 0.
		var sparkle = Sprite("Sparkle", 300, 650, 74, 60, 60).gameObject.AddComponent<ImgAnimationKman>();
		sparkle.TimeLineStats = new List<ImgAnimationKmanStats> {
			new ImgAnimationKmanStats { AlphaRandEnd = new Vector2(0.8f, 1), AddRandScale = new Vector2(0.1f, 0.2f), AddRandRotation = new Vector2(-20, 20), MovePosRandX = new Vector2(-5, 5), MovePosRandY = new Vector2(0, 5), RandSpeed = new Vector2(0.8f, 1.2f) },
			new ImgAnimationKmanStats { AlphaRandEnd = new Vector2(0, 0), AddRandScale = new Vector2(-0.1f, 0), AddRandRotation = new Vector2(-20, 20), MovePosRandX = new Vector2(-5, 5), MovePosRandY = new Vector2(0, 5), RandSpeed = new Vector2(0.5f, 0.8f) },
		};
		sparkle.StartScale = 0.5f;
		var oldRing = Obj("Old water ring", 512, 384).AddComponent<WaterRings>();
		oldRing.Img = Engine.MakePrefab(Sprite("Old ring arc", 0, 0, 6, 40, 10).gameObject).GetComponent<tk2dSprite>();
		oldRing.Imgs = new List<tk2dSprite>();
		oldRing.ScaleSpeed = 1;
		oldRing.AlphaSpeed = 0.5f;
		Obj("Splash point", 512, 384).AddComponent<Collor>();
	}

	// A pond background with its leaf and goal markers (x, y pairs) and a floating lily.
	static GameObject Background(string name, int id, int[] leaves, int[] goals) {
		// The background is centred on the native space and moved to z 50, past the other objects,
		// which sit at z 0 or -80.
		var bg = Sprite(name, 512, 384, id, 1024, 768).transform;
		bg.position += Vector3.forward * 50;
		// Markers come as native-space x, y pairs and are made relative to the background's
		// centre: Pond 1's first leaf, (200, 200), lands at local (-312, -184). Each array must
		// hold whole pairs; with an odd length, leaves[i + 1] runs past the end.
		for (int i = 0; i < leaves.Length; i += 2)
			Obj("Leaf marker", leaves[i] - 512, leaves[i + 1] - 384, bg).AddComponent<LevelItemScript>().Item = ItemsE.Leaf;
		for (int i = 0; i < goals.Length; i += 2) {
			var g = Obj("Goal marker", goals[i] - 512, goals[i + 1] - 384, bg);
			// i steps by 2, so the first goal marker is turned 0 degrees and the second 90.
			g.transform.Rotate(Vector3.forward * 45 * i);
			g.AddComponent<LevelItemScript>().Item = ItemsE.Goal;
		}
		// The same conversion takes the lily's native (120, 120) to local (-392, -264).
		Sprite("Lily", 120 - 512, 120 - 384, 80, 90, 90, bg).gameObject.AddComponent<ScaleAround>();
		Obj("Leaf info", 0, 0, bg).AddComponent<CloseLeaf>().BackGroundInfo = id;
		// The background and all its markers leave the scene's objects here, so nothing under them
		// runs until a copy is made.
		return Engine.MakePrefab(bg.gameObject);
	}
}
