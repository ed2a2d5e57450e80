/*
 * Runs the game's battle scripts end to end. Each test builds scene objects, fills the public
 * fields a scene would set, and hands spans of seconds to Run. It then asserts on active flags,
 * label text, sounds, ad flags, Time.timeScale and the loaded scene. Pairs of Run calls bracket
 * the moment a script acts: 4.9 then 0.2 seconds straddle the five-second mark, so an event that
 * comes early or late fails the check. Shared static values such as
 * LevelSellect.LevelClickLocation, DetectEnimBullet.EnimBulletCount and the saved Level in
 * PlayerPrefs are set directly by the tests before the objects start.
 */
using System;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	/// <summary>
	/// Each row gives the clicked level and the skybox material name expected, with empty meaning
	/// no skybox. It also gives whether the new desert backdrop and the snow scene show, the two
	/// jets as on/off digits, and which group of five friends comes on, with 0 meaning none.
	/// </summary>
	[Theory]
	[InlineData(1, "", false, false, "00", 0)]
	[InlineData(3, "desert", false, false, "00", 0)]
	[InlineData(4, "desert", true, false, "11", 1)]
	[InlineData(9, "snow", false, true, "01", 0)]
	[InlineData(11, "snow", false, true, "00", 6)]
	[InlineData(14, "snow", false, true, "10", 0)]
	public void BattleSetup(int level, string skybox, bool newDesert, bool snow, string jets, int friendGroup)
	{
		LevelSellect.LevelClickLocation = level;
		var select = Obj("SellectLevel").AddComponent<SellectLevel>();
		select.Level_Number = Obj("Level_Number").AddComponent<UILabel>();
		var levels = new GameObject[16];
		// There are sixteen slots so that levels[k] holds Level k. Slot 0 stays null and is never
		// read.
		for (int k = 1; k <= 15; k++) Set(select, "Level" + k, levels[k] = Obj("Level" + k, active: false));
		var environment = Obj("Environment").AddComponent<EnvironmentChanges>();
		environment.ChangeDesertSkybox = new Material("desert");
		environment.SnowLevelSkyBox = new Material("snow");
		environment.SnowLevel = Obj("Snow", active: false);
		environment.DesertLevel = Obj("Desert");
		environment.DesertBGChange = Obj("DesertBG");
		environment.NewDesertBG = Obj("NewDesertBG", active: false);
		environment.DirLight = Obj("DirLight");
		environment.DirLight_Snow = Obj("DirLight_Snow", active: false);
		var jetsOn = Obj("JetToActive").AddComponent<JetToActive>();
		jetsOn.Jets = new[] { Obj("Jet0", active: false), Obj("Jet1", active: false) };
		// Only these eight levels are handed to JetToActive. The rows for levels 1, 3 and 11,
		// which are not in this list, expect both jets off.
		foreach (int k in new[] { 2, 4, 6, 8, 9, 12, 14, 15 }) Set(jetsOn, "Level" + k, levels[k]);
		var friends = Obj("OnFriends").AddComponent<OnFriends>();
		friends.FriendOn = new GameObject[30];
		for (int i = 0; i < 30; i++) friends.FriendOn[i] = Obj("Friend" + i, active: false);

		// At 9.9 seconds the level, label, skybox, backdrops and jets must already be set while
		// every friend is still off. The next 0.2 seconds bring the friends in.
		Run(9.9f);
		for (int k = 1; k <= 15; k++) Assert.Equal(k == level, levels[k].activeSelf);
		Assert.Equal(level.ToString(), select.Level_Number.text);
		Assert.Equal(skybox, RenderSettings.skybox == null ? "" : RenderSettings.skybox.name);
		Assert.Equal(newDesert, environment.NewDesertBG.activeSelf);
		Assert.Equal(!newDesert, environment.DesertBGChange.activeSelf);
		Assert.Equal(snow, environment.SnowLevel.activeSelf && environment.DirLight_Snow.activeSelf);
		Assert.Equal(!snow, environment.DesertLevel.activeSelf && environment.DirLight.activeSelf);
		// The first digit is Jet0 and the second is Jet1, so "10" means only Jet0 is on.
		Assert.Equal(jets, (jetsOn.Jets[0].activeSelf ? "1" : "0") + (jetsOn.Jets[1].activeSelf ? "1" : "0"));
		Assert.All(friends.FriendOn, f => Assert.False(f.activeSelf));
		Run(0.2f);
		// Friend i belongs to group i / 5 + 1, which makes six groups of five. For friendGroup 6
		// only Friend25 to Friend29 are on, and 0 matches no group, so all stay off.
		for (int i = 0; i < 30; i++) Assert.Equal(i / 5 + 1 == friendGroup, friends.FriendOn[i].activeSelf);
		// Loading scene 3 with level 1 selected must leave no skybox, so a skybox chosen above
		// does not carry into the next scene.
		LevelSellect.LevelClickLocation = 1;
		Load(3);
		Assert.Null(RenderSettings.skybox);
	}

	[Fact]
	public void TapToStart()
	{
		var ads = AdObjects();
		Run(1 / 30f);
		Banner.showBanner();
		var start = Obj("SolidersActive").AddComponent<SolidersActive>();
		start.HideBanner = ads;
		var panel = Obj("TapPanel");
		panel.AddComponent<TapToCon>().DeActivate = panel;
		// After one frame, SolidersActive has frozen time and hidden the banner that was just
		// shown. Tapping the panel then resumes time and hides the panel.
		Run(1 / 30f);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Banner.bannerShown);
		Tap(panel);
		Assert.Equal(1, Time.timeScale);
		Assert.False(panel.activeSelf);

		// Time is frozen and the banner shown again so the door tap can be seen to undo both.
		Time.timeScale = 0;
		Banner.showBanner();
		var doors = Obj("Doors").AddComponent<Test>();
		doors.OpeningLeft = Obj("Left").AddComponent<Animation>();
		doors.OpeningRight = Obj("Right").AddComponent<Animation>();
		doors.Disactive = Obj("DoorPanel");
		doors.HideBanner = ads;
		Tap(doors.gameObject);
		Assert.Equal(1, Time.timeScale);
		Assert.True(doors.OpeningLeft.IsPlaying("OpeningLeft"));
		Assert.True(doors.OpeningRight.IsPlaying("OpeningRight"));
		Assert.False(Banner.bannerShown);
		// The door panel is still on one second after the tap and gone by 1.2 seconds.
		Run(1f);
		Assert.True(doors.Disactive.activeSelf);
		Run(0.2f);
		Assert.False(doors.Disactive.activeSelf);
	}

	/// <summary>Each manager with the first index of its waves 1, 2 and 3 and the end; Level5Enim also with where each wave's second half starts.</summary>
	public static TheoryData<Type, int[], int[]> Managers => new TheoryData<Type, int[], int[]>
	{
		{ typeof(EnemyManager), new[] { 0, 5, 10, 16 }, null },
		{ typeof(Level2Enemies), new[] { 0, 6, 12, 18 }, null },
		{ typeof(Level3Enemies), new[] { 0, 8, 17, 19 }, null },
		{ typeof(Level4Enim), new[] { 0, 3, 10, 23 }, null },
		{ typeof(Level5Enim), new[] { 0, 15, 31, 49 }, new[] { 8, 23, 41 } },
		{ typeof(Level6Enim), new[] { 0, 10, 23, 36 }, null },
		{ typeof(Level7Enim), new[] { 0, 15, 27, 41 }, null },
		{ typeof(Level8Enim), new[] { 0, 4, 10, 16 }, null },
		{ typeof(Level9Enim), new[] { 0, 4, 9, 15 }, null },
		{ typeof(Level10Eneim), new[] { 0, 10, 22, 35 }, null },
		{ typeof(Level11Enim), new[] { 0, 4, 10, 16 }, null },
		{ typeof(Level12Enim), new[] { 0, 16, 34, 52 }, null },
		{ typeof(Level13Enim), new[] { 0, 3, 6, 10 }, null },
		{ typeof(Level14Enim), new[] { 0, 5, 11, 19 }, null },
		{ typeof(level15Enim), new[] { 0, 15, 33, 50 }, null },
	};

	/// <summary>
	/// For each manager, wave 1 is announced by 4.9 seconds and spawns by 5.1. A wave is cleared by
	/// destroying its spawn points. The next wave is announced about seven seconds after the
	/// completion text and spawns about six seconds after that. After wave 3, the level-up panel
	/// appears between 6.8 and 7 seconds after its completion.
	/// </summary>
	[Theory]
	[MemberData(nameof(Managers))]
	public void EnemyWaves(Type manager, int[] waves, int[] halves)
	{
		var text = Obj("WaveText");
		var shown = text.AddComponent<GUIText>();
		text.AddComponent<WaveText>();
		var number = Obj("Wave_Number").AddComponent<UILabel>();
		var levelUp = MakeLevelUp(AdObjects());
		// The last boundary, waves[3], is the total number of spawn points, so every wave's points
		// fit in this array.
		var points = new GameObject[waves[3]];
		for (int i = 0; i < points.Length; i++) points[i] = Obj("Enemy" + i, active: false);
		var script = Obj("Level").AddComponent(manager);
		Set(script, "SpawnPoints", points);
		Set(script, "ShowWaveText", text);
		Set(script, "NextLevel", levelUp.gameObject);
		Set(script, "Wave_Number", number);

		Run(4.9f);
		Assert.Equal("Enemy Wave 1 Coming", shown.text);
		Assert.Equal("1", number.text);
		Run(0.2f);
		for (int w = 0; w < 3; w++)
		{
			// end marks where the part spawned at once stops: the whole wave, or the first half
			// for Level5Enim. For Level5Enim wave 2, points 15 to 22 are on at once and 23 to 30
			// come on after 8 more seconds.
			int end = halves == null ? waves[w + 1] : halves[w];
			// Checking through to the end of the array also proves that later waves have not
			// spawned early.
			for (int i = waves[w]; i < points.Length; i++) Assert.Equal(i < end, points[i].activeSelf);
			if (halves != null)
			{
				Run(8f);
				for (int i = end; i < waves[w + 1]; i++) Assert.True(points[i].activeSelf);
			}
			// All but the last enemy of the wave are destroyed first. One second later the
			// completion text must still be absent, which shows completion waits for every enemy.
			for (int i = waves[w]; i < waves[w + 1] - 1; i++) UnityEngine.Object.Destroy(points[i]);
			Run(1f);
			Assert.NotEqual("Wave " + (w + 1) + " Completed", shown.text);
			UnityEngine.Object.Destroy(points[waves[w + 1] - 1]);
			Run(2 / 30f);
			Assert.Equal("Wave " + (w + 1) + " Completed", shown.text);
			// Wave 3 has no successor, so the loop stops after its completion text.
			if (w == 2) break;
			Run(6.9f);
			Assert.Equal((w + 1).ToString(), number.text);
			Run(0.2f);
			Assert.Equal("Enemy Wave " + (w + 2) + " Coming", shown.text);
			Assert.Equal((w + 2).ToString(), number.text);
			// The next wave's first point is still off 5.8 seconds after the announcement. The
			// following 0.2 seconds bring it on, which the check at the top of the loop confirms.
			Run(5.8f);
			Assert.False(points[waves[w + 1]].activeSelf);
			Run(0.2f);
		}
		Run(6.8f);
		Assert.False(levelUp.ShowLevelUp.activeSelf);
		Run(0.2f);
		Assert.True(levelUp.ShowLevelUp.activeSelf);
	}

	[Fact]
	public void WaveText()
	{
		var text = Obj("WaveText");
		text.AddComponent<GUIText>();
		text.AddComponent<WaveText>();
		// The method is reached by name, and its string argument becomes the GUIText's text.
		text.SendMessage("DrawTextCenterScreen", "Wave 2 Completed", SendMessageOptions.DontRequireReceiver);
		Assert.Equal("Wave 2 Completed", text.GetComponent<GUIText>().text);
	}

	/// <summary>
	/// With FireRate 0.51, the second shot sounds after 0.53 seconds and by 0.63. Six shots have
	/// sounded by about 3.03 seconds while the button stays pressed.
	/// </summary>
	[Fact]
	public void PlayerFire()
	{
		var rifle = Obj("Rifle").AddComponent<RifelFire>();
		rifle.FireRate = 0.51f;
		rifle.ShootSound = new AudioClip("Rifle");
		var button = Obj("FireBtn");
		button.AddComponent<FireEvents>().Fire = rifle.gameObject;
		var enemy = Unit(typeof(E1Moevment), "NormalEnemy", Body("Post", "Position", 0, 10.8f), 0, 10).gameObject;
		enemy.AddComponent<Enemy>().ParticalEffect = EngineHost.Prefab("Blood");

		button.SendMessage("OnPress", true);
		Run(1 / 30f);
		Assert.Equal(1, Sounds("Rifle"));
		// The first shot hits the enemy, which starts its Daying_squat animation.
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("Daying_squat"));
		Run(0.5f);
		Assert.Equal(1, Sounds("Rifle"));
		Run(0.1f);
		Assert.Equal(2, Sounds("Rifle"));
		Run(2.4f);
		Assert.Equal(6, Sounds("Rifle"));
		// == null holds here because a destroyed object compares equal to null.
		Assert.True(enemy == null);
		// Releasing the button stops the shots: the count stays at 6 over the next two seconds.
		button.SendMessage("OnPress", false);
		Run(2f);
		Assert.Equal(6, Sounds("Rifle"));
	}

	/// <summary>
	/// Each method records the name of the hit message that reached its object, so a test can read
	/// which kind of hit arrived.
	/// </summary>
	class HitLog : MonoBehaviour
	{
		public string got;
		void Hit() { got = "Hit"; }
		void Lying_Hit() { got = "Lying_Hit"; }
		void R_L_Hit() { got = "R_L_Hit"; }
		void Tank_Hit() { got = "Tank_Hit"; }
		void APC_Hit() { got = "APC_Hit"; }
		void Chopper_Hit() { got = "Chopper_Hit"; }
		void Jeep_Enim_Hit() { got = "Jeep_Enim_Hit"; }
	}

	[Theory]
	[InlineData("NormalEnemy", "Hit")]
	[InlineData("LyingEnemy", "Lying_Hit")]
	[InlineData("R_L_Enemy", "R_L_Hit")]
	[InlineData("Tank", "Tank_Hit")]
	[InlineData("APC", "APC_Hit")]
	[InlineData("Chopper", "Chopper_Hit")]
	[InlineData("Jeep_Enemy", "Jeep_Enim_Hit")]
	[InlineData("Position", null)]
	public void RifleHitsOnlyTheNearestInItsLineWithTheMessageOfItsKind(string tag, string message)
	{
		// Near and Far differ only in the last coordinate, 5 against 8, and Aside is moved to 2 in
		// the first. Only Near may receive a message, and the row tagged Position expects none
		// even there.
		var near = Body("Near", tag, 0, 5).AddComponent<HitLog>();
		var far = Body("Far", "NormalEnemy", 0, 8).AddComponent<HitLog>();
		var aside = Body("Aside", "NormalEnemy", 2, 3).AddComponent<HitLog>();
		var rifle = Body("Player", "Untagged", 0, 0);
		rifle.AddComponent<RifelFire>();
		Run(0.2f);
		rifle.SendMessage("Shoot");
		Assert.Equal(message, near.got);
		Assert.Null(far.got);
		Assert.Null(aside.got);
	}

	/// <summary>
	/// Each row reads saved progress, level played, then saved progress after. The rows fit a rule
	/// where progress becomes level + 1 when that is higher, never past 15: 0 and 1 give 2, 5 and 3
	/// keep 5, and 15 and 15 stay 15.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 2)]
	[InlineData(5, 5, 6)]
	[InlineData(5, 3, 5)]
	[InlineData(14, 14, 15)]
	[InlineData(15, 15, 15)]
	public void LevelComplete(int saved, int level, int savedAfter)
	{
		PlayerPrefs.SetInt("Level", saved);
		LevelSellect.LevelClickLocation = level;
		var levelUp = MakeLevelUp(AdObjects());
		Run(1 / 30f);
		levelUp.LevelUpPanel();
		Assert.True(levelUp.ShowLevelUp.activeSelf);
		Assert.True(Banner.bannerShown);
		Assert.Equal(1, HZInterstitialAd.shown);
		Assert.Equal(savedAfter, PlayerPrefs.GetInt("Level"));
		Run(1 / 30f);
		// Tapping Next then loads scene 1 on the following frame.
		Tap(Find("Next"));
		Run(1 / 30f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PlayerDamage()
	{
		var ads = AdObjects();
		var player = Body("Player", "Untagged", 0, 0).AddComponent<DetectEnimBullet>();
		player.HealthBar = Obj("HealthBar").AddComponent<UISlider>();
		player.LevelFail = Obj("LevelFailPanel", active: false);
		player.ShowAdd = ads;
		Run(1 / 30f);
		// The count and the health slider move together, with the slider showing the count over
		// 3000. An EnimBullet adds 1 and is destroyed, an untagged stone is left alone, and a
		// Rocket adds 3. So the count goes 1 then 4, and the slider 1/3000 then 4/3000.
		var bullet = Body("Bullet", "EnimBullet", 0, 0.5f);
		var stone = Body("Stone", "Untagged", 0.5f, 0);
		Run(1 / 30f);
		Assert.Equal(1, DetectEnimBullet.EnimBulletCount);
		Assert.True(bullet == null);
		Assert.True(stone != null);
		Assert.Equal(1 / 3000f, player.HealthBar.sliderValue, 6);
		Body("Rocket", "Rocket", 0, -0.5f);
		Run(1 / 30f);
		Assert.Equal(4, DetectEnimBullet.EnimBulletCount);
		Assert.Equal(4 / 3000f, player.HealthBar.sliderValue, 6);
		Assert.False(player.LevelFail.activeSelf);

		// From 2998 a rocket brings the count to 3001, past 3000. That shows the fail panel, the
		// banner and one interstitial, and stops time, whereas a count of 4 did none of this.
		DetectEnimBullet.EnimBulletCount = 2998;
		Body("Rocket", "Rocket", -0.5f, 0);
		Run(1 / 30f);
		Assert.Equal(3001, DetectEnimBullet.EnimBulletCount);
		Assert.True(player.LevelFail.activeSelf);
		Assert.True(Banner.bannerShown);
		Assert.Equal(1, Interstitial.shown);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelFail()
	{
		// Replay must load scene 2 and zero the count, and HomeBtn loads scene 0 and sets the
		// count to 100. Both start from a count of 3000 with time stopped, and both must restore
		// timeScale to 1.
		foreach (var (button, scene, count) in new[] { ("Replay", 2, 0f), ("HomeBtn", 0, 100f) })
		{
			var fail = Obj("LevelFailPanel").AddComponent<LevelFail>();
			fail.Replay = Obj("Replay");
			fail.HomeBtn = Obj("HomeBtn");
			Run(1 / 30f);
			DetectEnimBullet.EnimBulletCount = 3000;
			Time.timeScale = 0;
			Tap(Find(button));
			Run(1 / 30f);
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal(count, DetectEnimBullet.EnimBulletCount);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void PauseAndLeave()
	{
		var ads = AdObjects();
		var panel = Obj("PausePanel", active: false);
		var pause = Obj("PauseBtn").AddComponent<PauseMenu>();
		pause.ShowPanel = panel;
		pause.ShowAdd = ads;
		Run(1 / 30f);
		// The pause panel shows at once, but time stops and the ads appear only between 1 and 1.2
		// seconds after the tap.
		Tap(pause.gameObject);
		Assert.True(panel.activeSelf);
		Run(1f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Banner.bannerShown);
		Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Banner.bannerShown);
		Assert.Equal(1, HZInterstitialAd.shown);

		// Re hides the panel at once and loads scene 2 on the next frame with time running.
		var re = Obj("Re").AddComponent<Re>();
		re.Disactive = panel;
		Tap(re.gameObject);
		Assert.False(panel.activeSelf);
		Run(1 / 30f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		// Home and Abc load scene 0 and Restart loads scene 2, each starting from stopped time.
		// Only Home and Restart are checked to restart time.
		foreach (var (leave, scene) in new[] { (typeof(Home), 0), (typeof(Restart), 2), (typeof(Abc), 0) })
		{
			Time.timeScale = 0;
			Tap(Obj(leave.Name).AddComponent(leave).gameObject);
			Run(1 / 30f);
			Assert.Equal(scene, Application.loadedLevel);
			if (leave != typeof(Abc)) Assert.Equal(1, Time.timeScale);
		}
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}
}
