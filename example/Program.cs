// The start: a short host that does the engine's part. It builds each scene's objects with the
// game's real classes (the scenes themselves are not written), loads scene 0 and runs the typed
// commands: tap NAME, press NAME, release NAME, wait SECONDS, quit.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game's scripts without scene files: Build makes each scene's objects in code, and Main
/// reads typed commands and turns them into the messages a touch would send.
/// </summary>
public static class Program
{
	/// <summary>
	/// Index k-1 holds the wave manager type for level k. Each is added to an object named Level k
	/// and filled through Set, so every type here needs public fields ShowWaveText, NextLevel,
	/// Wave_Number and SpawnPoints.
	/// </summary>
	static readonly Type[] Managers = {
		typeof(EnemyManager), typeof(Level2Enemies), typeof(Level3Enemies), typeof(Level4Enim), typeof(Level5Enim),
		typeof(Level6Enim), typeof(Level7Enim), typeof(Level8Enim), typeof(Level9Enim), typeof(Level10Eneim),
		typeof(Level11Enim), typeof(Level12Enim), typeof(Level13Enim), typeof(Level14Enim), typeof(level15Enim) };
	/// <summary>
	/// Index k-1 is the enemy count for level k. Only the level whose number equals
	/// LevelSellect.LevelClickLocation gets its enemies; level 5, for example, gets 49 soldiers at
	/// z = 15, 17, ... 111.
	/// </summary>
	static readonly int[] SpawnCounts = { 16, 18, 19, 23, 49, 36, 41, 16, 15, 35, 16, 52, 10, 19, 50 };
	/// <summary>
	/// Names of LevelSellect's public fields for the buttons of levels 1 to 15, in order. Set looks
	/// them up by name, so each must match its field exactly as spelled there.
	/// </summary>
	static readonly string[] LevelButtons = { "FirstLevel", "SecondLevel", "ThirdLevel", "Fourthlevel", "FifthLevel",
		"SixthLevel", "SeventhLevel", "EightLevel", "NineLevel", "TenthLevel", "ElevenLevel", "TweleveLevel",
		"ThirteenLevel", "Fourteenevel", "FifteenthLevel" };

	public static void Main()
	{
		// Must be set before the first load, because the load only happens at the end of a frame,
		// and it calls SceneBuilder to make the scene's objects.
		EngineHost.SceneBuilder = Build;
		Application.LoadLevel(0);
		// Two frames of 1/30 s: the first ends by building scene 0, and the second runs the new
		// scripts' Start and Update, so Show sees their state.
		EngineHost.Run(2 / 30f);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits at the first space only, so a name with spaces such as Main Camera stays
			// whole. An empty line gives the command "" and falls to the help text.
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			GameObject target = GameObject.Find(arg);
			switch (words[0])
			{
				case "quit": return;
				// The invariant culture makes the decimal mark a dot on any machine. Run turns the
				// time into whole frames, so wait 1 runs 30 frames of 1/30 s.
				case "wait": EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "tap": case "press": case "release":
					// continue skips Show, so a missing name prints only this line.
					if (target == null) { Console.WriteLine("no active object " + arg); continue; }
					// A tap on a locked level's button lands on its lock instead.
					target = Touched(target);
					// tap sends OnClick, while press and release send OnPress with true or false;
					// an object without such a method ignores the message.
					if (words[0] == "tap") target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					else target.SendMessage("OnPress", words[0] == "press", SendMessageOptions.DontRequireReceiver);
					// Two frames, so a scene load asked for by a handler can take place and the
					// new scene's scripts can start before Show.
					EngineHost.Run(2 / 30f);
					break;
				// An unknown command prints the help and skips Show.
				default: Console.WriteLine("commands: tap NAME, press NAME, release NAME, wait SECONDS, quit"); continue;
			}
			Show();
		}
	}

	/// <summary>
	/// A touch at the named object lands on the widget nearest the camera at its spot (smallest z):
	/// a level's lock lies over its button and takes the tap.
	/// </summary>
	public static GameObject Touched(GameObject named)
	{
		// Starts at the named object itself, so when nothing nearer stands at the same spot, the
		// touch stays on it.
		GameObject touched = named;
		foreach (UILabel widget in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			Vector3 at = widget.transform.position;
			// Only an exact match of x and y counts. Example: Level3 stands at (3, 0, 0) and
			// Unlock3 at (3, 0, -1); since -1 < 0, the lock gets the touch, while Level1 has no
			// lock and keeps it.
			if (at.x == named.transform.position.x && at.y == named.transform.position.y && at.z < touched.transform.position.z) touched = widget.gameObject;
		}
		return touched;
	}

	static void Show()
	{
		// Prints the scene index, then each UILabel and GUIText with its name and text; this is
		// all the state the command line shows.
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) Console.WriteLine("  " + label.name + ": " + label.text);
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>()) Console.WriteLine("  " + text.name + ": " + text.text);
	}

	/// <summary>Makes the objects of scene 0 main menu, 1 level select, 2 loading or 3 battle.</summary>
	public static void Build(int scene)
	{
		// A scene index other than 0 to 3 gets no objects.
		if (scene == 0)
		{
			var menu = Obj("MainMenu").AddComponent<MainMenuGUI>();
			menu.PlayBtn = Label("PlayBtn");
			menu.MoreGames = Label("MoreGames");
			menu.SoundOn = Label("SoundOn");
			menu.SoundOn.AddComponent<SoundOnBtn>();
			menu.SoundOff = Label("SoundOff");
			menu.SoundOff.AddComponent<SoundOffBtn>();
		}
		if (scene == 1)
		{
			var select = Obj("LevelSelect").AddComponent<LevelSellect>();
			for (int k = 1; k <= 15; k++)
			{
				// Button k stands at x = k. From k = 2, its lock stands at the same spot one unit
				// nearer the camera, shows "locked" and fills the field Unlock k.
				Set(select, LevelButtons[k - 1], Label("Level" + k, at: new Vector3(k, 0, 0)));
				if (k > 1) Set(select, "Unlock" + k, Label("Unlock" + k, null, "locked", new Vector3(k, 0, -1)));
			}
			select.HomeBtn = Label("HomeBtn");
		}
		if (scene == 2) Obj("Loading").AddComponent<Loading>().Slider = Obj("Slider").AddComponent<UISlider>();
		if (scene == 3) Battle();
	}

	static void Battle()
	{
		var camera = Obj("Main Camera");
		// The tag lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var ads = AdObjects();
		var tap = Label("TapToStart");
		// The tap-to-start label is given itself as the object to deactivate.
		tap.AddComponent<TapToCon>().DeActivate = tap;

		// The enemies' shots land on the player at once: their muzzle is the player.
		var player = Obj("Player");
		player.AddComponent<Collider>();
		// Starts inactive, so its Replay and HomeBtn labels cannot be found by tap commands until
		// it is switched on.
		var failPanel = Obj("LevelFailPanel", null, false);
		var fail = failPanel.AddComponent<LevelFail>();
		fail.Replay = Label("Replay", failPanel);
		fail.HomeBtn = Label("HomeBtn", failPanel);
		var damage = player.AddComponent<DetectEnimBullet>();
		damage.HealthBar = Obj("HealthBar").AddComponent<UISlider>();
		damage.LevelFail = failPanel;
		damage.ShowAdd = ads;
		// The rifle sits at the player's position, inside the player's collider, which a ray
		// starting there does not see. It fires along +z, the line the enemies cross.
		var rifle = Obj("Rifle", player);
		rifle.AddComponent<RifelFire>();
		Label("FireBtn").AddComponent<FireEvents>().Fire = rifle;

		var pausePanel = Obj("PausePanel", null, false);
		Label("Restart", pausePanel).AddComponent<Restart>();
		Label("Home", pausePanel).AddComponent<Home>();
		var pause = Label("PauseBtn").AddComponent<PauseMenu>();
		pause.ShowPanel = pausePanel;
		pause.ShowAdd = ads;

		var waveText = Obj("WaveText");
		waveText.AddComponent<GUIText>();
		waveText.AddComponent<WaveText>();
		var waveNumber = Label("Wave_Number", null, "").GetComponent<UILabel>();
		var upPanel = Obj("LevelUpPanel", null, false);
		Label("Next", upPanel).AddComponent<NextLevel>();
		var levelUp = Obj("LevelUp").AddComponent<LevelUp>();
		levelUp.ShowLevelUp = upPanel;
		levelUp.ShowAdmobBanner = ads;

		var friendBullet = EngineHost.Prefab("FriendBullet");
		friendBullet.AddComponent<WFX_Demo_DeleteAfterDelay>();
		var friends = Obj("SolidersActive").AddComponent<SolidersActive>();
		friends.HideBanner = ads;
		// Forty friendly soldiers, all inactive. Soldier i stands at (-3 - i, 0, -6) with its post
		// at (-3 - i, 0, 3), so soldier 0 is at (-3, 0, -6) and its post at (-3, 0, 3).
		friends.Soliders1 = new GameObject[40];
		for (int i = 0; i < 40; i++)
		{
			var post = Marker("FriendPost" + i, "Friend_Pos", new Vector3(-3 - i, 0, 3), null);
			var solider = Soldier("Solider" + i, null, -3 - i, -6);
			var walk = solider.AddComponent<Soliders>();
			walk.Pos = post;
			walk.TransPos = post.transform;
			walk.EnemyMissile = friendBullet;
			// The friends' shots start at the soldier itself, unlike the enemies' shots, which
			// start at the player.
			walk.PosToFire = solider;
			walk.Speed = 3;
			friends.Soliders1[i] = solider;
		}

		var bullet = EngineHost.Prefab("EnemyBullet");
		bullet.tag = "EnimBullet";
		bullet.AddComponent<Collider>();
		var blood = EngineHost.Prefab("Blood");
		blood.AddComponent<WFX_Demo_DeleteAfterDelay>();
		var select = Obj("SellectLevel").AddComponent<SellectLevel>();
		select.Level_Number = Label("Level_Number", null, "").GetComponent<UILabel>();
		for (int k = 1; k <= 15; k++)
		{
			// Every level object is made, inactive, and given to SellectLevel as field Level k,
			// whichever level was chosen.
			var level = Obj("Level" + k, null, false);
			var manager = level.AddComponent(Managers[k - 1]);
			Set(manager, "ShowWaveText", waveText);
			Set(manager, "NextLevel", levelUp.gameObject);
			Set(manager, "Wave_Number", waveNumber);
			// LevelClickLocation is read when scene 3 is built, so it holds the level picked
			// before the load. Every other level gets an empty spawn array.
			var enemies = new GameObject[k == LevelSellect.LevelClickLocation ? SpawnCounts[k - 1] : 0];
			for (int i = 0; i < enemies.Length; i++)
			{
				// Each soldier runs across the rifle's line to its post beside it, 2 units behind the one before.
				var post = Marker("Post" + i, "Position", new Vector3(-1.2f, 0, 15 + 2 * i), level);
				// Enemy i starts at x = 8 and its post is at x = -1.2, both at z = 15 + 2i; for
				// example, enemy 1 and its post are at z = 17.
				var enemy = enemies[i] = Soldier("Enemy" + i, level, 8, 15 + 2 * i);
				enemy.tag = "NormalEnemy";
				var run = enemy.AddComponent<E1Moevment>();
				run.Pos = post;
				run.TransPos = post.transform;
				run.LookPlayer = player.transform;
				run.EnemyMissile = bullet;
				run.PosToFire = player;
				run.Speed = 4;
				enemy.AddComponent<Enemy>().ParticalEffect = blood;
			}
			Set(manager, "SpawnPoints", enemies);
			Set(select, "Level" + k, level);
		}
	}

	/// <summary>The ad objects OurAdController looks up, and the object that holds it.</summary>
	public static GameObject AdObjects()
	{
		Obj("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		Obj("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		var ads = Obj("Ads");
		ads.AddComponent<OurAdController>();
		return ads;
	}

	public static void Set(object script, string field, object value)
	{
		// Only public instance fields are found. For a missing name, GetField returns null and the
		// SetValue call throws a NullReferenceException; a value of the wrong type throws an
		// ArgumentException.
		script.GetType().GetField(field).SetValue(script, value);
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		// The parent is set before the active state, so a child of an inactive panel is inactive
		// in the hierarchy from the start.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>A tappable object at a spot whose label shows text, or its own name.</summary>
	static GameObject Label(string name, GameObject parent = null, string text = null, Vector3 at = default)
	{
		var go = Obj(name, parent);
		// Set after parenting, so at is a world position.
		go.transform.position = at;
		// A null text shows the name. An empty string, as for Wave_Number and Level_Number, shows
		// nothing until a script writes it.
		go.AddComponent<UILabel>().text = text ?? name;
		return go;
	}

	/// <summary>An inactive soldier at (x, 0, z) with the parts its scripts use.</summary>
	static GameObject Soldier(string name, GameObject parent, float x, float z)
	{
		// Starts inactive. The collider lets rifle rays and contacts find it, and the Animation
		// and AudioSource are there for its scripts.
		var go = Obj(name, parent, false);
		go.transform.position = new Vector3(x, 0, z);
		go.AddComponent<Collider>();
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Marker(string name, string tag, Vector3 at, GameObject parent)
	{
		var go = Obj(name, parent);
		// Posts are tagged Position for enemies and Friend_Pos for friends.
		go.tag = tag;
		go.transform.position = at;
		go.AddComponent<Collider>();
		return go;
	}
}
