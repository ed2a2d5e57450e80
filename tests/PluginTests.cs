/*
 * Checks the ad controller calls and click scripts, the inventory equip and slot-swap flow, two UI
 * layout scripts and several particle-effect helpers. Each part works on objects built by hand and
 * stepped frame by frame.
 */
using UnityEngine;
using Xunit;

public class PluginTests : GameTest
{
	[Fact]
	public void Ads()
	{
		var ads = AdObjects().GetComponent<OurAdController>();
		var show = Obj("ShowBanner");
		var size = show.AddComponent<GUIText>();
		show.AddComponent<clickToShowBanner>();
		var clicks = new[] { show, Obj("HideBanner"), Obj("Margin"), Obj("MarginAndAlign"), Obj("Rules"), Obj("Interstitial") };
		clicks[1].AddComponent<clickToHideBanner>();
		clicks[2].AddComponent<clickToShowMargin>();
		clicks[3].AddComponent<clickToShowMarginAndThenAlign>();
		clicks[4].AddComponent<clickToShowRules>();
		clicks[5].AddComponent<clicktoloadinterstitial>();
		// A direct showBanner call before the first frame does not leave the banner shown. Only
		// the controller's own calls below toggle it.
		Banner.showBanner();
		Run(1 / 30f);
		Assert.Equal("YOUR_PUBLISHER_ID", HeyzapAds.publisherId);
		Assert.False(Banner.bannerShown);
		ads.ShowAdmobBanner();
		Assert.True(Banner.bannerShown);
		ads.HideAdmobBanner();
		Assert.False(Banner.bannerShown);
		ads.AdmobInterShow();
		Assert.Equal(1, Interstitial.shown);
		ads.ShowHeyZap();
		Assert.Equal(1, HZInterstitialAd.shown);

		// The click scripts react to OnMouseDown. The show click also writes the banner size, 384
		// 216, to the GUIText on its own object.
		clicks[0].SendMessage("OnMouseDown");
		Assert.True(Banner.bannerShown);
		Assert.Equal("384 216", size.text);
		clicks[1].SendMessage("OnMouseDown");
		Assert.False(Banner.bannerShown);
		clicks[2].SendMessage("OnMouseDown");
		// The margin click sets both margins to 0.3. Margin-and-align then sets 0.1 and 0 with a
		// single bottom rule, and the rules click replaces the list rather than adding to it.
		Assert.Equal((0.3f, 0.3f), (Banner.marginX, Banner.marginY));
		clicks[3].SendMessage("OnMouseDown");
		Assert.Equal((0.1f, 0f), (Banner.marginX, Banner.marginY));
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, Banner.rules);
		clicks[4].SendMessage("OnMouseDown");
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, Banner.rules);
		clicks[5].SendMessage("OnMouseDown");
		Assert.Equal(2, Interstitial.shown);
	}

	[Fact]
	public void Inventory()
	{
		var database = Obj("Database").AddComponent<InvDatabase>();
		// Both items are weapons with a level range of 3 to 4, and each has a model prefab named
		// after it.
		foreach (var name in new[] { "Sword", "Axe" })
			database.items.Add(new InvBaseItem { name = name, slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 4, attachment = EngineHost.Prefab(name + "Model") });
		var hero = Obj("Hero");
		hero.transform.position = new Vector3(2, 0, 0);
		var hand = Obj("Hand", parent: hero).AddComponent<InvAttachmentPoint>();
		hand.slot = InvBaseItem.Slot.Weapon;
		hand.transform.localPosition = new Vector3(1, 1, 0);
		// ID 7 matches no database entry and only logs a warning. ID 0 equips the sword, after
		// which EquipItems removes itself.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 7 };
		Run(1 / 30f);
		var equipment = hero.GetComponent<InvEquipment>();
		var sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(database.items[0], sword.baseItem);
		Assert.InRange(sword.itemLevel, 3, 4);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Null(hero.GetComponent<EquipItems>());
		Assert.Contains("Warning: Can't resolve the item ID of 7", EngineHost.Log);
		var model = Find("SwordModel(Clone)").transform;
		Assert.Same(hand.transform, model.parent);
		// The model is parented to the hand point: the hero at (2, 0, 0) plus the local offset (1,
		// 1, 0) gives (3, 1, 0).
		Assert.Equal(new Vector3(3, 1, 0), model.position);

		var storage = Obj("Bag").AddComponent<UIItemStorage>();
		var axe = new InvGameItem(1, database.items[1]);
		storage.Replace(0, axe);
		var bagSlot = Obj("BagSlot").AddComponent<UIStorageSlot>();
		bagSlot.storage = storage;
		var handSlot = Obj("HandSlot").AddComponent<UIEquipmentSlot>();
		handSlot.equipment = equipment;
		handSlot.slot = InvBaseItem.Slot.Weapon;
		// Tapping the bag slot moves the axe out of storage slot 0 into the static held item.
		Tap(bagSlot.gameObject);
		Assert.Same(axe, UIItemSlot.heldItem);
		Assert.Null(storage.GetItem(0));
		var head = Obj("Head", parent: hero).AddComponent<InvAttachmentPoint>();
		head.slot = InvBaseItem.Slot.Head;
		var headSlot = Obj("HeadSlot").AddComponent<UIEquipmentSlot>();
		headSlot.equipment = equipment;
		headSlot.slot = InvBaseItem.Slot.Head;
		// The head slot refuses a weapon: the axe stays held, nothing is equipped and no axe model
		// appears.
		Tap(headSlot.gameObject);
		Assert.Same(axe, UIItemSlot.heldItem);
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Head));
		Assert.Null(Find("AxeModel(Clone)"));
		// The hand slot swaps items: the sword becomes held and the axe equipped. After one frame
		// the models are exchanged under the hand.
		Tap(handSlot.gameObject);
		Assert.Same(sword, UIItemSlot.heldItem);
		Assert.Same(axe, equipment.GetItem(InvBaseItem.Slot.Weapon));
		Run(1 / 30f);
		Assert.Null(Find("SwordModel(Clone)"));
		Assert.Same(hand.transform, Find("AxeModel(Clone)").transform.parent);

		var random = Obj("Random").AddComponent<EquipRandomItem>();
		random.equipment = equipment;
		// A random item replaces the axe. Its base item is the database entry at its id, and its
		// level falls in the 3 to 4 range.
		Tap(random.gameObject);
		var item = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.NotSame(axe, item);
		Assert.Same(database.items[item.id], item.baseItem);
		Assert.InRange(item.itemLevel, 3, 4);
	}

	[Fact]
	public void UiSprites()
	{
		Assert.Equal(UISlicedSprite.Type.Tiled, Obj("Tiles").AddComponent<UITiledSprite>().type);
		// The rect is checked in normalised units: 0.2 × 1000 = 200 px wide and 0.375 × 800 = 300
		// px high. The orthographic size 0.75 equals fullSize 2 times the rect height 0.375.
		Screen.width = 1000;
		Screen.height = 800;
		var view = Obj("Viewport").AddComponent<UIViewport>();
		view.topLeft = Obj("TopLeft").transform;
		view.topLeft.position = new Vector3(-5, 1.25f, 10);
		view.bottomRight = Obj("BottomRight").transform;
		view.bottomRight.position = new Vector3(-2.5f, -2.5f, 10);
		view.fullSize = 2;
		Run(2 / 30f);
		var camera = view.GetComponent<Camera>();
		Assert.Equal(new Rect(0.1f, 0.25f, 0.2f, 0.375f), camera.rect);
		Assert.Equal(0.75f, camera.orthographicSize);
	}

	[Fact]
	public void Effects()
	{
		var burst = Obj("Burst");
		burst.AddComponent<WFX_AutoDestructShuriken>();
		burst.GetComponent<ParticleSystem>().duration = 1;
		var spark = Obj("Spark");
		spark.AddComponent<WFX_AutoDestructShuriken>().OnlyDeactivate = true;
		spark.GetComponent<ParticleSystem>().duration = 1;
		var smoke = Obj("Smoke");
		smoke.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 0.5f;
		var lamp = Obj("Lamp").AddComponent<WFX_LightFlicker>();
		lamp.time = 0.45f;
		// With time 0.45 the lamp is off after the first frame, still off near 0.43 s, on at 0.53
		// s and 0.93 s, and off at 1.03 s. The smoke's 0.5 s delay removes it between 0.43 and
		// 0.53 s.
		Run(1 / 30f);
		Assert.False(lamp.light.enabled);
		Run(0.4f);
		Assert.True(smoke != null);
		Assert.False(lamp.light.enabled);
		Run(0.1f);
		Assert.True(smoke == null);
		Assert.True(lamp.light.enabled);
		Run(0.4f);
		// Both one-second systems outlast 0.93 s. By 1.53 s the burst is destroyed, while the
		// spark, set to OnlyDeactivate, is only switched off.
		Assert.True(burst != null && spark.activeSelf);
		Assert.True(lamp.light.enabled);
		Run(0.1f);
		Assert.False(lamp.light.enabled);
		Run(0.5f);
		Assert.True(burst == null);
		Assert.True(spark != null && !spark.activeSelf);

		// Activation picks Euler angles between min and max. The z angle stays 0, checked with a
		// tolerance on both sides of 0/360.
		var turned = Obj("Turned", active: false).AddComponent<WFX_Demo_RandomDir>();
		turned.min = new Vector3(10, 20, 0);
		turned.max = new Vector3(30, 60, 0);
		turned.gameObject.SetActive(true);
		Vector3 angles = turned.transform.eulerAngles;
		Assert.InRange(angles.x, 9.99f, 30.01f);
		Assert.InRange(angles.y, 19.99f, 60.01f);
		Assert.True(angles.z < 0.01f || angles.z > 359.99f);

		var demo = Obj("Demo").AddComponent<WFX_Demo>();
		demo.particles = new[] { EngineHost.Prefab("Flash") };
		var wall = Body("Wall", "Untagged", 1, 10);
		wall.GetComponent<Collider>().radius = 2;
		wall.AddComponent<WFX_Demo_Wall>().demo = demo;
		// The mouse sits 72 pixels right of screen centre. The flash appears at (1, 0, 8), the
		// near side of the radius-2 wall centred at (1, 0, 10), and faces -z.
		Input.mousePosition = new Vector3(Screen.width / 2 + 72, Screen.height / 2, 0);
		wall.SendMessage("OnMouseDown");
		var flash = Find("Flash(Clone)").transform;
		Assert.Equal(new Vector3(1, 0, 8), flash.position);
		Assert.Equal(new Vector3(0, 0, -1), flash.forward);

		var board = Obj("Board", active: false);
		var mesh = new Mesh { vertices = new[] { new Vector3(1, 0, 0) } };
		board.AddComponent<ParticleSystemRenderer>().mesh = mesh;
		board.AddComponent<WFX_ParticleMeshBillboard>();
		// The renderer's vertex comes back as (0, 0, 1), which is (1, 0, 0) turned by the inverse
		// of the 90° y rotation. The original Mesh still holds (1, 0, 0), so the script writes to
		// a different mesh.
		board.transform.rotation = Quaternion.Euler(0, 90, 0);
		board.SetActive(true);
		Run(1 / 30f);
		Assert.Equal(new Vector3(0, 0, 1), board.GetComponent<ParticleSystemRenderer>().mesh.vertices[0]);
		Assert.Equal(new Vector3(1, 0, 0), mesh.vertices[0]);
	}
}
