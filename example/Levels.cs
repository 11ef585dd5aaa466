// The levels the engine would load from its scenes, built as objects (scenes are not written as files).
// Positions of GUI elements are fractions of the screen, as the engine reads them.
using System.Linq;
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Host.Levels["Menu"] = Menu;
		Host.Levels["Game"] = Game;
	}

	static GameObject Make(string name, float x, float y, float z = 0, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent;
		return o;
	}

	static GUITexture Button(string name, float x, float y, Transform parent, float width = 80, float height = 80)
	{
		GUITexture t = Make(name, x, y, 0, parent).AddComponent<GUITexture>();
		t.texture = new Texture2D { name = name };
		t.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return t;
	}

	static GUIText Text(string name, float x, float y, Transform parent, bool active = true)
	{
		GUIText t = Make(name, x, y, 0, parent).AddComponent<GUIText>();
		t.gameObject.SetActive(active);
		return t;
	}

	static GameObject Off(GameObject o) { o.SetActive(false); return o; }

	/// <summary>The Menu level: every object Menu_Vallavex finds by name, its pages and the store's buy buttons.</summary>
	public static void Menu()
	{
		(string, float)[] marks = { ("menuupmainposs", 0.9f), ("menuupupposs", 1.3f), ("menudownmainposs", 0.12f), ("menudowndownposs", -0.3f),
			("upgupmainposs", 0.9f), ("upgupupposs", 1.3f), ("setingsupmainposs", 0.8f), ("setingsupupposs", 1.3f),
			("setingsdownmainposs", 0.4f), ("setingsdowndownposs", -0.3f), ("storeupmainposs", 0.92f), ("storeupupposs", 1.3f),
			("storedownmainposs", 0.1f), ("storedowndownposs", -0.3f), ("storetitleupmainposs", 0.85f), ("storetitleupupposs", 1.3f),
			("scrollupmainposs", 0.5f), ("scrollupupposs", 2f) };
		foreach ((string name, float y) in marks) Make(name, 0.5f, y);
		Make("Directional light", 0, 10).AddComponent<Light>();
		Make("Directional light2", 0, 10).AddComponent<Light>();
		for (int i = 1; i <= 3; i++) Make("sparkss_vallavex" + i, 0, 0).AddComponent<ParticleSystem>();
		Make("checletround", -3, 0);
		Make("jeelychoklet", 3, 0);
		Make("GSConfig", 0, 0).AddComponent<GSConfig>();
		Make("gameConfigs", 0, 0).AddComponent<gameConfigs>();
		Make("GameConfigs2015", 0, 0).AddComponent<GameConfigs2015>();
		Make("circLoader", 0, 0).AddComponent<circLoader>();

		Transform root = Make("Menu", 0, 0).transform;
		GameObject white = Button("whitescreen", 0.5f, 0.5f, root).gameObject;
		white.tag = "bg";
		Transform menu = Make("menupage", 0, 0, 0, root).transform;
		string[] down = { "achivmenu", "lboardmenu", "playmenu", "moregamesmenu", "settingsmenu" };
		for (int i = 0; i < down.Length; i++) Button(down[i], 0.1f + 0.2f * i, -0.3f, menu);
		Button("morecandymenu", 0.85f, 1.3f, menu);
		Text("candiesText", 0.5f, 1.3f, menu);
		Button("upgback", 0.1f, 1.3f, menu);
		Button("Prev", 0.15f, -0.7f, menu);
		Button("Next", 0.85f, -0.7f, menu);
		Button("PlayOrBuy", 0.5f, -0.7f, menu, 120);
		Button("price", 0.5f, -0.7f, menu, 60, 30);
		Button("store", 0.85f, -0.7f, menu);
		Button("CharName", 0.5f, 2.3f, menu, 200, 40);
		Transform settings = Make("settingspage", 0, 0, 0, root).transform;
		Transform board = Button("setingsbgclose", 0.5f, 1.3f, settings, 400, 120).transform;
		Button("settingsclose", 0.85f, 1.3f, board);
		Button("setingsfb", 0.2f, -0.3f, settings);
		Button("moregamessetings", 0.5f, -0.3f, settings);
		Button("settingssounds", 0.8f, -0.3f, settings);
		Transform store = Make("storepage", 0, 0, 0, root).transform;
		Button("storeback", 0.1f, -0.3f, store);
		Button("storebgtitle", 0.5f, 1.3f, store, 300, 60);
		Button("storetitle", 0.5f, 1.3f, store, 200, 40);
		GameObject scroll = Make("scrollcam", 0.5f, 2, 0, store);
		for (int i = 0; i < 9; i++) Button("buyBtn" + (i + 1), 0.2f + 0.3f * (i % 3), 2.2f - 0.2f * (i / 3), scroll.transform).gameObject.AddComponent<StoreButton>();
		GameObject adFree = Button("adFreeBTN", 0.15f, 0.75f, root).gameObject;

		Menu_Vallavex m = root.gameObject.AddComponent<Menu_Vallavex>();
		m.whitescreen = white;
		m.menupage = menu.gameObject;
		m.settingspage = settings.gameObject;
		m.storepage = store.gameObject;
		m.scrollcam = scroll.AddComponent<Camera>();
		m.cam = Make("Main Camera", 0, 1, -10).AddComponent<Camera>();
		m.charEffect = Make("charEffect", 0, 1, 0);
		m.moreGamesCamera = Make("moregamescam", 0, 0, 0);
		m.newMgPoses = new[] { new Vector3(0, 0, 0), new Vector3(0, -10, 0), new Vector3(0, -20, 0) };
		m.adFreeBTN = adFree;
		m.chars = Enumerable.Range(1, 8).Select(i => i == 1 ? Make("char1", 0, 0) : Off(Make("char" + i, 0, 0))).ToArray();
		int[] prices = { 0, 10000, 25000, 50000, 100000, 200000, 300000, 500000 };
		m.prices = prices.Select(p => new Texture2D { name = p == 0 ? "noPrice" : "price" + p }).ToArray();
		m.charNames = Enumerable.Range(1, 8).Select(i => new Texture2D { name = "charName" + i }).ToArray();
	}

	static GameObject Thing(string name, string tag, float x, float y, float z, Vector3 size, bool trigger)
	{
		GameObject o = Make(name, x, y, z);
		o.tag = tag;
		Collider c = o.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return o;
	}

	static GameObject Pickup(string name, string tag, float z) { return Thing(name, tag, 0, 1, z, new Vector3(2, 2, 2), true); }

	/// <summary>The Game level: the runner AJ in the middle lane at z 15 running to +z, lanes at x -11, 0 and 11,
	/// ground from z 0 to 1200 with a water gap from 900 to 1100, and what lies on it (see the README).</summary>
	public static void Game()
	{
		GameObject aj = Thing("AJ", "Player", 0, 1, 15, new Vector3(2, 2, 2), false);
		aj.AddComponent<Rigidbody>().mass = 70;
		aj.AddComponent<AudioSource>();
		characterSelTween looks = aj.AddComponent<characterSelTween>();
		looks.models = Enumerable.Range(1, 8).Select(i => Make("Player" + i, 0, 1, 0, aj.transform)).ToArray();
		PlyerMStright runner = aj.AddComponent<PlyerMStright>();
		runner.myplayer = aj;
		runner.anim = aj.AddComponent<Animator>();
		runner.fallClip = new AudioClip { name = "fall" };
		runner.PowerUpClip = new AudioClip { name = "power up" };
		runner.magnetClip = new AudioClip { name = "magnet" };
		runner.coinClip = new AudioClip { name = "coin" };
		runner.jumpClip = new AudioClip { name = "jump" };
		runner.runClip = new AudioClip { name = "run" };
		runner.slideClip = new AudioClip { name = "slide" };
		runner.loopcoinClip = new AudioClip { name = "loop coin" };

		GameObject cam = Make("Main Camera", 0, 4, 0);
		cam.AddComponent<Camera>();
		SmoothFollowCs follow = cam.AddComponent<SmoothFollowCs>();
		follow.target = aj.transform;
		follow._distance = Text("distance", 0.5f, 0.95f, null);
		follow.BoosterTimer = Text("boosterTimer", 0.5f, 0.9f, null);
		follow.dropsEffect = Make("drops", 0, 0, 0, cam.transform);
		follow.dropsEffect.AddComponent<ParticleSystem>();
		follow.magnetIcon = Make("magnetIcon", 0, 0);
		follow.coinBoxEffect = Off(Make("coinBoxEffect", 0, 0, 0, cam.transform)).AddComponent<ParticleEmitter>();
		follow.DressChangeeffect = Make("dressChangeEffect", 0, 0, 0, cam.transform).AddComponent<ParticleEmitter>();
		follow.DressChangeeffect2 = Off(Make("dressChangeEffect2", 0, 0, 0, cam.transform));
		follow.keyparticles = Off(Make("keyParticles", 0, 0, 0, cam.transform));
		follow.Magnetparticles = Off(Make("magnetParticles", 0, 0, 0, cam.transform));
		follow.midRot = Make("midRot", 0, 0).transform;
		follow.leftRot = Make("leftRot", -11, 0).transform;
		follow.rightRot = Make("rightRot", 11, 0).transform;
		cam.AddComponent<PlayerCamera>().target = aj.transform;

		Gui_PlayArea gui = Make("GUI", 0, 0).AddComponent<Gui_PlayArea>();
		gui.coinsTxt = Text("coinsTxt", 0.1f, 0.95f, null);
		gui.coinsDoubler = Button("coinsDoubler", 0.9f, 0.9f, null);
		gui.coinsDoubler.gameObject.SetActive(false);
		gui.coinsDoublerTxt = Text("coinsDoublerTxt", 0.9f, 0.85f, null, false);

		string[] track = { "waterroad", "waterroad", "waterroad", "waterroad", "waterroad", "waterroad", "ramp", "ramp2", "waterroad", "", "", "waterroad" };
		LoopTrackCs loop = Make("LoopTrack", 0, 0).AddComponent<LoopTrackCs>();
		loop.Player = aj.transform;
		loop.waterDrops = Make("waterDrops", 0, -4).AddComponent<ParticleEmitter>();
		loop.tracks = Enumerable.Range(0, track.Length).Where(i => track[i] != "")
			.Select(i => Thing(track[i], track[i] == "waterroad" ? "Ground" : "Untagged", 0, -1, 50 + 100 * i, new Vector3(36, 2, 100), false).transform).ToArray();

		Thing("startPoint", "startPoint", 0, 1, 20, new Vector3(36, 10, 2), true);
		foreach (float z in new float[] { 50, 60, 70, 250, 260, 270 })
		{
			GameObject coin = Pickup("Coin", "Coin", z);
			coin.AddComponent<Rotate>().speed = 90;
			if (z > 200) coin.AddComponent<Obstacle>();
		}
		Pickup("Magnet", "Magnet", 100);
		Pickup("MagicBox", "Untagged", 130);
		Pickup("CoinsDoubler", "Untagged", 160);
		Pickup("Key", "Key", 190);
		Pickup("splCandie", "splCandie", 220);
		Pickup("Booster", "Untagged", 330).AddComponent<Booster>();
		Thing("SlideObstacle", "SlideObstacle", 0, 1, 500, new Vector3(6, 2, 2), true);
		Thing("Obstacle", "Obstacle", -11, 1, 500, new Vector3(6, 2, 2), true);
		Thing("Box005", "Untagged", 11, 1, 500, new Vector3(6, 2, 2), false);
		Thing("Ramp", "Ramp", 0, 1, 600, new Vector3(36, 4, 2), true);
	}
}
