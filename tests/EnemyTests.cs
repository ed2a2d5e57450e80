/*
 * Drives the enemy, vehicle, patrol and friendly-soldier scripts through simulated frames. It
 * checks where units move, which animations play, how many missile copies and sounds appear, and
 * when units die and vanish. Infantry, Vehicle and Carrier build a unit with Unit and then fill
 * the extra fields each kind's scripts read by name. The tests then step time with Run or RunUntil
 * and usually finish the unit through Dies. Several checks read shared static flags and counters
 * that the GameTest constructor resets before each test.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>
	/// A soldier of that kind runs 10 units to its post, then fires at its rate: at FireRate 0.51 a
	/// shot comes at the first frame past 0.51 s after the one before, so six in the first 3 s.
	/// </summary>
	static Component Infantry(Type mover, Type dying, string tag, string post, string run, string fire)
	{
		// The unit starts at z = 20 with its post at z = 10, so at Speed 5 it should be near z =
		// 15 after one second and stop just short of the post, between 10.8 and 11.
		var move = Unit(mover, tag, Body("Post", post, 0, 10), 0, 20);
		// The dying script is added separately and its effect field is filled by name, because
		// Unit only fills fields on the mover type.
		Set(move.gameObject.AddComponent(dying), "ParticalEffect", EngineHost.Prefab("Blood"));
		Run(1f);
		Assert.True(move.animation.IsPlaying(run));
		Assert.InRange(move.transform.position.z, 14.5f, 15.5f);
		// RunUntil steps 1/30 s frames for at most 600 frames and fails if no missile copy has
		// appeared by then.
		RunUntil(() => Spawned("Missile") > 0);
		Assert.InRange(move.transform.position.z, 10.8f, 11f);
		Assert.True(move.animation.IsPlaying(fire));
		// Counting starts at the first shot's frame. With 1/30 s frames a 0.51 s rate gives
		// 16-frame gaps of 0.533 s, so shots at +0.53, +1.07, +1.60, +2.13 and +2.67 s add five to
		// the first.
		Run(3f);
		Assert.Equal(6, Spawned("Missile"));
		Assert.InRange(move.transform.position.z, 10.8f, 11f);
		return move;
	}

	[Fact]
	public void SoldierEnemy()
	{
		var move = Infantry(typeof(E1Moevment), typeof(Enemy), "NormalEnemy", "Position", "Run", "Fire_squat");
		// Each shot plays the pistol clip once, so the clip count matches the six missiles.
		Assert.Equal(6, Sounds("Pistol1"));
		// The hit is a FriendBullet body dropped at z = 11, the soldier's stopping point, followed
		// by one frame so the contact is processed. The soldier must still exist 1.1 s later and
		// be gone by 1.3 s.
		Dies(move.gameObject, () => { Body("FriendBullet", "FriendBullet", 0, 11); Run(1 / 30f); }, 1, move.animation, "Daying_squat", 1.2f);
	}

	[Fact]
	public void LyingEnemy()
	{
		var move = Infantry(typeof(Lying_EnimMove), typeof(Lying_Enim), "LyingEnemy", "Lying_Position", "Run", "Fire_lying");
		// Here the hit is the Lying_Hit message sent straight to the mover rather than a bullet
		// body, and the body stays for about 4 s.
		Dies(move.gameObject, () => move.SendMessage("Lying_Hit"), 1, move.animation, "Daying_on_belt", 4f);
	}

	[Fact]
	public void RocketEnemy()
	{
		var move = Infantry(typeof(R_L_EnimMove), typeof(R_L_Enemy), "R_L_Enemy", "R_L_Position", "MRG_Run", "MRG_Fire_standing");
		// When Infantry returns, three seconds after the first shot, the rocket soldier is in its
		// reload animation.
		Assert.True(move.animation.IsPlaying("MRG_Reload_standing"));
		Dies(move.gameObject, () => move.SendMessage("R_L_Hit"), 1, move.animation, "MRG_Die_knocked_backward", 0.6f);
	}

	/// <summary>A vehicle of that kind that drives 10 units to its post; its death plays on a second animation and spawns three "Fire" effects.</summary>
	static Component Vehicle(Type mover, Type dying, string tag, string post, string collider)
	{
		var move = Unit(mover, tag, Body("Post", post, 0, 10), 0, 20);
		// AtStart gets the unit's own Animation and AtEnd gets one on a child Hull object, so the
		// driving and death animations can be checked apart.
		Set(move, "AtStart", move.animation);
		Set(move, "AtEnd", Obj("Hull", parent: move.gameObject).AddComponent<Animation>());
		// The collider field name differs per kind (EndCollider for the tank, Colli for the
		// chopper). Pointing it at the unit's own collider lets Dies see it switched off.
		Set(move, collider, move.collider);
		var die = move.gameObject.AddComponent(dying);
		foreach (var effect in new[] { "ParticalEffect", "ParticalEffect2", "ParticalEffect3" }) Set(die, effect, EngineHost.Prefab("Fire"));
		return move;
	}

	[Fact]
	public void Tank()
	{
		var move = (TankMove)Vehicle(typeof(TankMove), typeof(TankDie), "Tank", "Tank_Position", "EndCollider");
		// Each of the 30 hits below should play this clip, which the Clang count at the end
		// checks.
		move.GetComponent<TankDie>().HitSound = new AudioClip("Clang");
		Run(1f);
		Assert.True(move.AtStart.IsPlaying("RotatingAmin"));
		RunUntil(() => Spawned("Missile") > 0);
		Assert.True(move.AtStart.IsPlaying("FireAnim"));
		// The tank has written this line to the log by the time its first missile exists.
		Assert.Contains("Tank hits", EngineHost.Log);
		Dies(move.gameObject, () => move.SendMessage("Tank_Hit"), 30, move.AtEnd, "TankDie", 2.5f);
		Assert.Equal(3, Spawned("Fire"));
		Assert.Equal(30, Sounds("Clang"));
		Assert.Contains("explode", EngineHost.Sounds);
	}

	[Fact]
	public void Chopper()
	{
		var move = (ChopperMove)Vehicle(typeof(ChopperMove), typeof(ChoperDie), "Chopper", "Chopper_Position", "Colli");
		Run(1f);
		Assert.True(move.AtStart.IsPlaying("bladesRotating"));
		RunUntil(() => Spawned("Missile") > 0);
		Assert.InRange(move.transform.position.z, 10.8f, 11f);
		// The chopper survives 49 hits and dies on the 50th. After that, its blade animation on
		// AtStart must have stopped.
		Dies(move.gameObject, () => move.SendMessage("Chopper_Hit"), 50, move.AtEnd, "ChopperDie", 3f);
		Assert.False(move.AtStart.IsPlaying("bladesRotating"));
		Assert.Equal(3, Spawned("Fire"));
	}

	/// <summary>A carrier heading for its post, with four riders on board (it turns round, so they end up at x = 2, 4, 6, 8) whose own posts lie 6 units ahead.</summary>
	static APC_Move Carrier()
	{
		var apc = (APC_Move)Unit(typeof(APC_Move), "APC", Body("Post", "APC_Position", 0, 10), 0, 20);
		apc.EnemyMissile = EngineHost.Prefab("Shell");
		apc.AtEnd = apc.animation;
		apc.EndCollider = apc.collider;
		var die = apc.gameObject.AddComponent<APC_Die>();
		die.ParticalEffect = die.ParticalEffect2 = die.ParticalEffect3 = EngineHost.Prefab("Fire");
		for (int i = 1; i <= 4; i++)
		{
			// Each rider's post is its own Jeep_Position body at x = 2i, z = 5, and the rider
			// starts at x = -2i, z = 20. For example, i = 3 gives a post at (6, 0, 5) and a start
			// at (-6, 0, 20).
			var rider = Unit(typeof(JeepEnimMove), "Jeep_Enemy", Body("Seat" + i, "Jeep_Position", 2 * i, 5), -2 * i, 20);
			// Parenting makes the riders travel with the carrier.
			rider.transform.parent = apc.transform;
			rider.gameObject.AddComponent<JeepEnimDie>().ParticalEffect = EngineHost.Prefab("Blood");
			// The field names carry the rider number, so they are set by reflection with names
			// built from i, such as Enemy3, JEnemy3 and JEnemy3Coli.
			Set(apc, "Enemy" + i, rider.gameObject);
			Set(apc, "JEnemy" + i, rider.animation);
			Set(apc, "JEnemy" + i + "Coli", rider.collider);
		}
		return apc;
	}

	[Fact]
	public void Apc()
	{
		var apc = Carrier();
		Run(1f);
		// While the carrier drives, rider colliders stay off and rider 4 rides along near z = 15.
		Assert.False(apc.JEnemy1Coli.enabled);
		Assert.InRange(apc.Enemy4.transform.position.z, 14.5f, 15.5f);
		// By the time the carrier's first Shell copy exists, the rider colliders must be on.
		RunUntil(() => Spawned("Shell") > 0);
		Assert.True(apc.JEnemy1Coli.enabled);
		Run(1.5f);
		Assert.Equal(4, Spawned("Missile"));
		Assert.True(apc.JEnemy4.IsPlaying("Fire_squat"));

		// After 29 APC_Hit messages the carrier's collider is still on. The 30th starts its death
		// animation and turns the collider off.
		for (int i = 0; i < 29; i++) apc.SendMessage("APC_Hit");
		Assert.True(apc.EndCollider.enabled);
		apc.SendMessage("APC_Hit");
		Assert.True(apc.AtEnd.IsPlaying("Daying_on_back"));
		Assert.False(apc.EndCollider.enabled);
		// Once the carrier is dead no further shells appear, and it stays in the scene while rider
		// 4 is still alive.
		int shells = Spawned("Shell");
		Run(3f);
		Assert.Equal(shells, Spawned("Shell"));
		Assert.True(apc != null);
		// Riders 1 to 3 are hit together. Each is still present 1.1 s later, and all three are
		// gone by 1.3 s.
		foreach (var rider in new[] { apc.Enemy1, apc.Enemy2, apc.Enemy3 }) rider.SendMessage("Jeep_Enim_Hit");
		Assert.True(apc.JEnemy2.IsPlaying("Daying_squat"));
		Run(1.1f);
		Assert.True(apc.Enemy2 != null);
		Run(0.2f);
		Assert.True(apc.Enemy1 == null && apc.Enemy2 == null && apc.Enemy3 == null);
		Run(3f);
		Assert.True(apc != null);
		// After the last rider is hit, the carrier itself is removed between 4.1 and 4.3 s later.
		apc.Enemy4.SendMessage("Jeep_Enim_Hit");
		Run(4.1f);
		Assert.True(apc != null);
		Run(0.2f);
		Assert.True(apc == null);
	}

	[Fact]
	public void ApcStoppedOnTheWayTakesItsRidersWithIt()
	{
		var apc = Carrier();
		Run(1f);
		// The carrier is killed after one second, while it is still driving and before any rider
		// has fired.
		for (int i = 0; i < 30; i++) apc.SendMessage("APC_Hit");
		Assert.True(apc.JEnemy3.IsPlaying("Daying_on_back"));
		float z = apc.transform.position.z;
		// The stopped carrier must not move for 4.9 s, rider 3's collider stays off, and nothing
		// fires. The carrier and rider 3 are both gone by 5.1 s.
		Run(4.9f);
		Assert.Equal(z, apc.transform.position.z);
		Assert.False(apc.JEnemy3Coli.enabled);
		Assert.Equal(0, Spawned("Shell") + Spawned("Missile"));
		Run(0.2f);
		Assert.True(apc == null && apc.Enemy3 == null);
	}

	[Theory]
	[InlineData(typeof(Jet), "JetPos_", 4)]
	[InlineData(typeof(P48), "P48Pos_", 4)]
	[InlineData(typeof(MainMenuSoliPistol), "P48Pos_", 2)]
	public void Patrols(Type patrol, string marker, int count)
	{
		// Corner markers lie on a 10-unit square, and the plane starts at its centre, (5, 0, 5).
		var corners = new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 0), new Vector3(0, 0, 0) };
		var plane = Body("Plane", "Untagged", 5, 5).AddComponent(patrol);
		Set(plane, "Speed", 10f);
		for (int i = 0; i < count; i++)
		{
			var point = Body(marker + (i + 1), "Untagged", corners[i].x, corners[i].z);
			// The first marker goes in the unsuffixed Pos and TransPos fields and the rest in Pos1
			// to Pos3, so marker i + 1 uses suffix i.
			string suffix = i == 0 ? "" : i.ToString();
			Set(plane, "Pos" + suffix, point);
			Set(plane, "TransPos" + suffix, point.transform);
		}
		string visits = "";
		// A corner number is appended when the plane is within 1.01 of it, unless the string
		// already ends with that number. This way, lingering at a corner for several frames
		// records it once.
		for (int frame = 0; frame < 300; frame++)
		{
			EngineHost.Frame(1 / 30f);
			for (int i = 0; i < count; i++)
				if (Vector3.Distance(plane.transform.position, corners[i]) <= 1.01f && !visits.EndsWith((i + 1).ToString())) visits += i + 1;
		}
		// Four markers must be visited in order twice (12341234) and two markers back and forth
		// three times (121212). Later visits may follow.
		Assert.StartsWith(count == 4 ? "12341234" : "121212", visits);
	}

	[Fact]
	public void Friends()
	{
		EngineHost.AddResource("Friend", EngineHost.Prefab("Friend"));
		var spawn = Obj("SoliderSpawn");
		spawn.transform.position = new Vector3(-5, 0, 0);
		// The friend and the two soldier kinds start at z = 0 at x = 0, 5 and 10, each with a post
		// 5 units ahead. They must stop at z between 4 and 4.2.
		var friend = Unit(typeof(Friend), "Friend", Body("Friend_Position1", "Friend_Pos", 0, 5), 0, 0);
		var solider = Unit(typeof(Soliders), "Untagged", Body("Post", "Friend_Pos", 5, 5), 5, 0);
		var pos34 = (SolidersForPos34)Unit(typeof(SolidersForPos34), "Untagged", Body("Post34", "Friend_Pos", 10, 5), 10, 0);
		pos34.DieSound = new AudioClip("MG die");
		Run(2f);
		Assert.True(friend.animation.IsPlaying("MG_TwoHands_shooting_squat"));
		Assert.True(solider.animation.IsPlaying("Fire_squat"));
		Assert.True(pos34.animation.IsPlaying("MG_OneHand_shooting_staying"));
		Assert.All(new[] { friend, solider, pos34 }, unit => Assert.InRange(unit.transform.position.z, 4, 4.2f));
		Assert.Equal(3, Sounds("M 16 Gun Firing Brust Sound"));
		Assert.Equal(9, Spawned("Missile"));

		// The shared StillAll flag switches both soldier kinds to pointing animations. It is
		// cleared again before the death checks.
		SolidersActive.StillAll = true;
		Run(0.5f);
		Assert.True(solider.animation.IsPlaying("Pointing_standing"));
		Assert.True(pos34.animation.IsPlaying("MG_TwoHands_Squat_pointing"));
		SolidersActive.StillAll = false;

		// Deaths follow the shared enemy-bullet counter. 300 kills the Pos34 soldier but not the
		// other soldier, 200 then kills the other soldier but not the friend, and 2990 kills the
		// friend.
		DetectEnimBullet.EnimBulletCount = 300;
		Run(1 / 30f);
		Assert.True(pos34.animation.IsPlaying("MG_Die_on_belt"));
		Assert.False(solider.animation.IsPlaying("Daying_on_belt"));
		DetectEnimBullet.EnimBulletCount = 200;
		Run(1 / 30f);
		Assert.True(solider.animation.IsPlaying("Daying_on_belt"));
		Assert.False(friend.animation.IsPlaying("MG_Die_on_belt"));
		DetectEnimBullet.EnimBulletCount = 2990;
		Run(1 / 30f);
		Assert.True(friend.animation.IsPlaying("MG_Die_on_belt"));
		// The friend's death instantiates the Friend resource registered at the start, placed at
		// the SoliderSpawn position.
		Assert.Equal(spawn.transform.position, Find("Friend(Clone)").transform.position);
		int shots = Spawned("Missile");
		// The dead units stop firing, the Pos34 soldier's AudioSource holds DieSound, and all
		// three are removed between 2.9 and 3.1 s.
		Run(2.9f);
		Assert.True(friend != null && solider != null && pos34 != null);
		Assert.Equal(shots, Spawned("Missile"));
		Assert.Equal("MG die", pos34.audio.clip.name);
		Run(0.2f);
		Assert.True(friend == null && solider == null && pos34 == null);

		// SolidersActive gets 40 inactive soldier objects and the ad object as HideBanner. The
		// time scale is reset to 1 before the counter is set to 600.
		var ads = AdObjects();
		var pairs = Obj("SolidersActive").AddComponent<SolidersActive>();
		pairs.HideBanner = ads;
		pairs.Soliders1 = new GameObject[40];
		for (int i = 0; i < 40; i++) pairs.Soliders1[i] = Obj("Solider" + i, active: false);
		Run(1 / 30f);
		Time.timeScale = 1;
		DetectEnimBullet.EnimBulletCount = 600;
		Run(2.9f);
		Assert.All(pairs.Soliders1, s => Assert.False(s.activeSelf));
		Run(0.2f);
		// Exactly the soldiers at indexes 2, 12, 21 and 31 become active between 2.9 and 3.1 s
		// after that.
		for (int i = 0; i < 40; i++) Assert.Equal(i == 2 || i == 12 || i == 21 || i == 31, pairs.Soliders1[i].activeSelf);
	}

	[Fact]
	public void ContactLog()
	{
		// CheckStay sits on a body at the origin. A Friend-tagged body and an untagged body are
		// moved to 0.8 from it for two frames and then taken away.
		Body("Bunker", "Untagged", 0, 0).AddComponent<CheckStay>();
		var friend = Body("Friend", "Friend", 0, 3);
		var stranger = Body("Stranger", "Untagged", 3, 0);
		Run(1 / 30f);
		friend.transform.position = new Vector3(0, 0, 0.8f);
		stranger.transform.position = new Vector3(0.8f, 0, 0);
		Run(2 / 30f);
		friend.transform.position = new Vector3(0, 0, 3);
		stranger.transform.position = new Vector3(3, 0, 0);
		Run(1 / 30f);
		// The whole log is one stay line and one exit line, despite two frames of contact and two
		// nearby bodies.
		Assert.Equal(new[] { "hits maaaa", "Exit" }, EngineHost.Log);
	}
}
