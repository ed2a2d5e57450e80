using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a reset engine with the game's shared state as at launch and a main camera,
/// and fails if a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		EngineHost.Reset();
		DetectEnimBullet.EnimBulletCount = 0;
		LevelSellect.LevelClickLocation = 1;
		SoundOnBtn.OnOff = true;
		SolidersActive.StillAll = false;
		UIItemSlot.heldItem = null;
		HZInterstitialAd.shown = 0;
		Obj("Main Camera", "MainCamera").AddComponent<Camera>();
	}

	public void Dispose() => Assert.Empty(EngineHost.Exceptions);

	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		var go = Program.Obj(name, parent, active);
		go.tag = tag;
		return go;
	}

	/// <summary>An object with a collider at (x, 0, z).</summary>
	protected static GameObject Body(string name, string tag, float x, float z)
	{
		var go = Obj(name, tag);
		go.transform.position = new Vector3(x, 0, z);
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>A unit of that mover script at (x, 0, z), heading for post, firing "Missile" copies.</summary>
	protected static Component Unit(Type mover, string tag, GameObject post, float x, float z)
	{
		var go = Body(mover.Name, tag, x, z);
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		var script = go.AddComponent(mover);
		var fields = new (string, object)[] { ("Pos", post), ("TransPos", post.transform), ("LookPlayer", post.transform),
			("EnemyMissile", EngineHost.Prefab("Missile")), ("PosToFire", go), ("Speed", 5f), ("FireRate", 0.51f) };
		foreach (var (field, value) in fields) mover.GetField(field)?.SetValue(script, value);
		return script;
	}

	protected static GameObject AdObjects() => Program.AdObjects();

	protected static AdmobVNTIS Banner => GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>();
	protected static AdmobVNTIS_Interstitial Interstitial => GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>();

	protected static LevelUp MakeLevelUp(GameObject ads)
	{
		var panel = Obj("LevelUpPanel", active: false);
		Obj("Next", parent: panel).AddComponent<NextLevel>();
		var levelUp = Obj("LevelUp").AddComponent<LevelUp>();
		levelUp.ShowLevelUp = panel;
		levelUp.ShowAdmobBanner = ads;
		return levelUp;
	}

	/// <summary>Loads a scene the way the start program builds it.</summary>
	protected static void Load(int scene)
	{
		EngineHost.SceneBuilder = Program.Build;
		Application.LoadLevel(scene);
		Run(2 / 30f);
	}

	protected static void Run(float seconds) => EngineHost.Run(seconds);

	protected static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++) EngineHost.Frame(1 / 30f);
		Assert.True(done());
	}

	protected static void Tap(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T One<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().Single();
	protected static void Set(object script, string field, object value) => Program.Set(script, field, value);
	protected static int Sounds(string clip) => EngineHost.Sounds.Count(s => s == clip);
	protected static int Spawned(string prefab) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == prefab + "(Clone)");

	/// <summary>
	/// Hits a live, firing enemy: it lives through hits - 1 of them; the last plays its death, turns
	/// its collider off and stops its fire, and the enemy is gone after goneAfter seconds.
	/// </summary>
	protected static void Dies(GameObject enemy, Action hit, int hits, Animation animation, string death, float goneAfter)
	{
		for (int i = 1; i < hits; i++) hit();
		Assert.False(animation.IsPlaying(death));
		hit();
		Assert.True(animation.IsPlaying(death));
		Assert.False(enemy.GetComponent<Collider>().enabled);
		int shots = Spawned("Missile");
		Run(goneAfter - 0.1f);
		Assert.True(enemy != null);
		Assert.Equal(shots, Spawned("Missile"));
		Run(0.2f);
		Assert.True(enemy == null);
	}
}
