// The host's part: builds the "game" scene in code, as Unity's editor would have laid it out.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Build creates every object of the game scene in code and wires their references to each other.
/// The helpers below share the canvas transform ui, so Build sets ui before calling any helper that
/// falls back to it.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// The transform that Hidden, UI and Fill use as parent when none is given. Until Build sets
	/// it, it is null, and those objects land at the scene root.
	/// </summary>
	static Transform ui;

	/// <summary>
	/// With no parent, the local position is also the world position.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, Vector3 pos = default(Vector3), string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = pos;
		return go;
	}
	/// <summary>
	/// Panels and buttons that the game shows later start here as inactive objects, under the
	/// canvas unless a parent is given.
	/// </summary>
	static GameObject Hidden(string name, Transform parent = null)
	{
		var go = Obj(name, parent ?? ui);
		go.SetActive(false);
		return go;
	}
	/// <summary>
	/// Colliders are triggers by default; the ground, the river bed, the animals and the other
	/// solid props pass false.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger = true)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
	/// <summary>
	/// Returns the new component rather than the object, so callers can set its fields directly.
	/// </summary>
	static T UI<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent ?? ui).AddComponent<T>(); }

	// Unset UI and sound fields get a blank object named after the field.
	static void Fill(Component c)
	{
		// Only public instance fields are visited. A field that already holds a live Unity object
		// is kept, so values assigned before Fill survive it.
		foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) is UnityEngine.Object o && o != null) continue;
			Type t = f.FieldType;
			object v = null;
			// Sprites and clips are loaded from the Resources root by the field's name. An
			// AudioSource's clip comes from Sounds/ instead. Field types not listed here are left
			// alone.
			if (t == typeof(GameObject)) v = Obj(f.Name, ui);
			else if (t == typeof(RectTransform)) v = new GameObject(f.Name, typeof(RectTransform)).transform;
			else if (t == typeof(Sprite) || t == typeof(AudioClip)) v = Resources.Load(f.Name, t);
			else if (t == typeof(Button)) { var b = UI<Button>(f.Name); b.gameObject.AddComponent<Image>(); v = b; }
			else if (t == typeof(AudioSource)) { var a = Obj(f.Name, ui).AddComponent<AudioSource>(); a.clip = (AudioClip)Resources.Load("Sounds/" + f.Name, typeof(AudioClip)); v = a; }
			else if (t == typeof(Image) || t == typeof(Text) || t == typeof(Camera)) v = Obj(f.Name, ui).AddComponent(t);
			// An unmatched type or a missing resource leaves v null, and the field stays as it
			// was.
			if (v != null) f.SetValue(c, v);
		}
	}

	/// <summary>
	/// Every weapon starts at full durability, with Durability equal to DurabilityMax (1 unless
	/// given). Swing and shoot delays are half a second and recharge takes one second. Build tunes
	/// single weapons afterwards by their index.
	/// </summary>
	static Weapon AddWeapon(Transform player, ItemType type, WeaponType kind, int damage, float distance, float durability = 1)
	{
		var w = Obj(type.ToString(), player).AddComponent<Weapon>();
		w.gameObject.AddComponent<AudioSource>();
		w.weaponObject = Obj("Model", w.transform);
		w.itemType = type;
		w.weaponType = kind;
		w.baseDamage = damage;
		w.DamageCoaf = 1;
		w.ResourcesCoafW = 1;
		w.ResourcesCoafS = 0.5f;
		w.attackDistance = distance;
		w.Durability = w.DurabilityMax = durability;
		w.swingTime = w.shootDelay = 0.5f;
		w.rechargeDelay = 1;
		return w;
	}

	/// <summary>
	/// Builds a 2 by 2 by 2 trigger tagged Loot with one ingredient per index. types and counts are
	/// parallel, so counts needs at least as many entries as types.
	/// </summary>
	static LootItem Loot(string name, Vector3 pos, ItemType[] types, int[] counts)
	{
		var loot = Obj(name, null, pos, "Loot").AddComponent<LootItem>();
		Box(loot.gameObject, new Vector3(2, 2, 2));
		for (int i = 0; i < types.Length; i++) loot.whatToLoot.Add(new CraftingIngredient { type = types[i], count = counts[i] });
		// startCount and P get one entry per count, fixed at 1 and 50. For example, counts {3, 2}
		// give startCount {1, 1} and P {50, 50}. Empty arrays give empty lists.
		loot.startCount = counts.Select(c => 1).ToList();
		loot.P = counts.Select(c => 50).ToList();
		return loot;
	}

	public static void Build()
	{
		// The canvas comes first, because Hidden, UI and Fill below parent to it.
		ui = Obj("Canvas").transform;
		// The box is centred half a unit down with a height of 1, so its top face lies at y = 0.
		Box(Obj("Ground", null, new Vector3(0, -0.5f, 0)), new Vector3(2000, 1, 2000), false);
		Obj("GlobalFire");
		Obj("Crystals", null, new Vector3(5, 0, 5), "Crystals");
		var daynight = Obj("DayNightSurvival").AddComponent<DayNightSurvival>();
		Obj("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();
		var creator = Obj("Creator").AddComponent<Creator>();
		var balance = Obj("BalanceBar", ui).AddComponent<BalanceBar>();
		Fill(balance);
		balance.imageSlider.gameObject.SetActive(false);
		balance.smallTransformPanel.SetActive(false);
		// Sprites are loaded from Sprites/ in the order Human, Bear, Rabbit, Owl.
		balance.skinSprites = new[] { "Human", "Bear", "Rabbit", "Owl" }.Select(n => Resources.Load<Sprite>("Sprites/" + n)).ToArray();

		// The player and its four forms.
		var fps = Obj("FPSController", null, new Vector3(0, 1, 0), "Player");
		var cc = fps.AddComponent<CharacterController>();
		fps.AddComponent<Rigidbody>();
		fps.AddComponent<AudioSource>();
		fps.AddComponent<SwimmingController>();
		var player = fps.AddComponent<PlayerController>();
		player.fps = fps;
		var control = fps.AddComponent<PlayerControl>();
		control.m_StepInterval = 1;
		// PlayerControl and FlyingControl start disabled, and FirstPersonController has gravity
		// off. Both controls are handed to the game controller further down.
		control.enabled = false;
		var flying = fps.AddComponent<FlyingControl>();
		flying.active = true;
		flying.enabled = false;
		fps.AddComponent<FirstPersonController>().enableGravity = false;
		var search = fps.AddComponent<SearchWater>();
		search.collectWaterButton = Hidden("collectWaterButton");
		// One PolymorphForm is created for each index 0 to 3, named by casting the index to
		// PolymorphType. Its sounds and step sounds are loaded from Sounds/ under that name.
		var forms = new PolymorphForm[4];
		for (int i = 0; i < 4; i++)
		{
			string n = ((PolymorphType)i).ToString();
			var form = Obj(n, fps.transform).AddComponent<PolymorphForm>();
			form.anim = form.gameObject.AddComponent<Animator>();
			form.skin = form.gameObject.AddComponent<SkinnedMeshRenderer>();
			form.sound = Resources.Load<AudioClip>("Sounds/" + n);
			form.footStepsSounds = new[] { Resources.Load<AudioClip>("Sounds/" + n + "Step1"), Resources.Load<AudioClip>("Sounds/" + n + "Step2") };
			// All cameras sit 1.6 above the player's origin. Only form 0's camera is tagged
			// MainCamera.
			form.camera = Obj(n + "Camera", fps.transform, new Vector3(0, 1.6f, 0), i == 0 ? "MainCamera" : "Untagged");
			form.camera.AddComponent<Camera>();
			form.formInterface = Obj(n + "Interface", ui);
			form.waterBorder = Obj(n + "WaterBorder", ui);
			// Form 0 alone can craft and pick up items, and form 1 alone bites. Heights come out
			// as 2 for form 0, 1.5 for form 1 and 0.6 for forms 2 and 3, all with radius 0.5.
			form.canCraft = form.canPick = i == 0;
			form.weapon = i == 1 ? ItemType.BearBite : ItemType.Fists;
			form.characterControllerHeight = i == 1 ? 1.5f : i == 0 ? 2f : 0.6f;
			form.characterControllerRadius = 0.5f;
			// Every form but the first starts with its object, camera, interface and water border
			// inactive, so the scene opens in form 0.
			if (i > 0) foreach (var go in new[] { form.gameObject, form.camera, form.formInterface, form.waterBorder }) go.SetActive(false);
			forms[i] = form;
		}
		// PlayerControl uses form 0's animator, matching the form that starts active.
		control.anim = forms[0].anim;
		var fpsCamera = Obj("FpsCamera", fps.transform);
		var optimizer = fpsCamera.AddComponent<Optimizer>();
		// The optimizer is handed one object, placed at z = 7000.
		optimizer.objects = new[] { Obj("FarMountain", null, new Vector3(0, 0, 7000)) };

		// The player's weapons: fists first, the flare gun at index 4, the bear bite last.
		var wc = fps.AddComponent<WeaponController>();
		// The melee trigger is a unit box child of the player. It starts disabled and carries a
		// WeaponTrigger.
		var melee = Obj("MeleeTrigger", fps.transform);
		wc.meleeTrigger = Box(melee, new Vector3(1, 1, 1));
		wc.meleeTrigger.enabled = false;
		melee.AddComponent<WeaponTrigger>();
		// The lines below tune weapons by their index in this array: 2 is the Axe, 4 the Pistol, 5
		// the Rifle, 6 the Bow and 7 the FishingPole. Only the Knife (20), Axe (30) and Spear (25)
		// get more than the default durability of 1.
		var weapons = new[] {
			AddWeapon(fps.transform, ItemType.Fists, WeaponType.Melee, 5, 2),
			AddWeapon(fps.transform, ItemType.Knife, WeaponType.Melee, 15, 2, 20),
			AddWeapon(fps.transform, ItemType.Axe, WeaponType.Melee, 20, 2.5f, 30),
			AddWeapon(fps.transform, ItemType.Spear, WeaponType.Melee, 25, 3, 25),
			AddWeapon(fps.transform, ItemType.Pistol, WeaponType.Gun, 30, 100),
			AddWeapon(fps.transform, ItemType.Rifle, WeaponType.Gun, 50, 100),
			AddWeapon(fps.transform, ItemType.Bow, WeaponType.Bow, 40, 100),
			AddWeapon(fps.transform, ItemType.FishingPole, WeaponType.FishingRod, 0, 5),
			AddWeapon(fps.transform, ItemType.BearBite, WeaponType.Melee, 30, 2.5f),
		};
		// The axe gets twice the ResourcesCoafW of every other weapon.
		weapons[2].ResourcesCoafW = 2;
		// Magazines hold 6 for the pistol, 10 for the rifle and 1 for the bow.
		weapons[4].bulletsMagSize = 6;
		weapons[5].bulletsMagSize = 10;
		weapons[6].bulletsMagSize = 1;
		// Arrows are placed at ArrowPlace, 0.6 in front of the bow. The prefab is an asset made
		// through Engine.CreateAsset and given an Arrow component.
		weapons[6].arrowPlace = Obj("ArrowPlace", weapons[6].transform, new Vector3(0, 0, 0.6f)).transform;
		var arrow = Engine.CreateAsset("ArrowPrefab");
		arrow.AddComponent<Arrow>();
		weapons[6].arrowPrefab = arrow;
		weapons[7].fishTime = 3;
		// The rod's tip carries a Fishing component with a 0.1 trigger collider that starts
		// disabled.
		weapons[7].fishing = Obj("FishingTip", weapons[7].transform).AddComponent<Fishing>();
		weapons[7].fishing.tipCollider = Box(weapons[7].fishing.gameObject, new Vector3(0.1f, 0.1f, 0.1f));
		weapons[7].fishing.tipCollider.enabled = false;
		wc.weapons = weapons;
		// The inventory and box panels start hidden, while the playing panel is active.
		wc.inventoryPanel = Hidden("InventoryPanel");
		wc.BoxPanel = Hidden("BoxPanel");
		wc.playingPanel = Obj("PlayingPanel", ui);

		// Inventories, recipes and the screen item.
		var items = Obj("Items");
		items.AddComponent<ItemsSetup>();
		// inventories, panels and grids are parallel arrays. Inventory i gets a GridLayoutGroup
		// named grids[i] under panels[i]; for example, BoxPack at index 4 gets BoxGrid under the
		// box panel. The hot and equipped grids sit directly on the canvas.
		Inventory[] inventories = {
			items.AddComponent<InventoryBackpack>(), items.AddComponent<InventoryHotPanel>(), items.AddComponent<InventoryEquipped>(),
			items.AddComponent<InventoryBackpackBox>(), items.AddComponent<BoxPack>() };
		Transform[] panels = { wc.inventoryPanel.transform, ui, ui, wc.BoxPanel.transform, wc.BoxPanel.transform };
		string[] grids = { "BackpackGrid", "HotGrid", "EquippedGrid", "BoxBackpackGrid", "BoxGrid" };
		for (int i = 0; i < inventories.Length; i++) inventories[i].gridLayoutGroup = UI<GridLayoutGroup>(grids[i], panels[i]);
		var recipes = Obj("Recipes", ui).AddComponent<RecipesWindow>();
		// The recipes window lays its recipes out under its own transform.
		recipes.recipesGrid = recipes.transform;
		var details = UI<RecipeDetails>("RecipeDetails");
		details.countText = UI<Text>("RecipeCount", details.transform);
		var strength = Obj("WeaponsStrenght").AddComponent<WeaponsStrenght>();
		strength.WC = wc;
		strength.screenItem = UI<ScreenItem>("ScreenItem");
		Fill(strength.screenItem);

		// The game controller with the objects it reads.
		var gcObject = Obj("GameController");
		var gc = gcObject.AddComponent<GameController>();
		gc.playerController = player;
		gc.weaponController = wc;
		// The weapon controller and the game controller each hold a reference to the other.
		wc.gameController = gc;
		gc.playerControl = control;
		gc.flyingControl = flying;
		gc.forms = forms;
		gc.balanceBar = balance;
		gc.fpsCamera = fpsCamera;
		gc.daynight = daynight;
		gc.creator = creator;
		gc.scoresToNewLife = 500;
		// The build camera is a Camera child of the player and starts disabled.
		gc.buildCam = UI<Camera>("BuildCamera", fps.transform);
		gc.buildCam.enabled = false;
		// Nine materials, Skin0 to Skin8, are made, one per shop entry built at the end (3 shops
		// of 3 entries each).
		gc.skinMaterials = Enumerable.Range(0, 9).Select(i => new Material { name = "Skin" + i }).ToArray();
		gc.joy = Obj("Joystick", ui);
		gc.joy.AddComponent<Canvas>();
		UI<Image>("JoystickKnob", gc.joy.transform);
		gc.lootJournal = UI<LootJournal>("LootJournal");
		gc.lootJournal.text = UI<Text>("Journal", gc.lootJournal.transform);
		// JournalImage is nested inside JournalFrame, which is inside the journal.
		gc.lootJournal.ImageRes = UI<Image>("JournalImage", UI<Image>("JournalFrame", gc.lootJournal.transform).transform);
		gc.healthBarForResources = UI<HealthBarResources>("ResourceHealth");
		Fill(gc.healthBarForResources);
		var slots = new ArmoryItemSprite[5];
		// Each slot is named by the matching entry of the name list and then assigned to the field
		// of the same position: 0 Head, 1 Body, 2 Lags, 3 Hands, 4 Steps.
		for (int i = 0; i < 5; i++) { slots[i] = UI<ArmoryItemSprite>(new[] { "Head", "Body", "Lags", "Hands", "Steps" }[i]); Fill(slots[i]); }
		gc.Head = slots[0]; gc.Body = slots[1]; gc.Lags = slots[2]; gc.Hands = slots[3]; gc.Steps = slots[4];
		gc.inventorypanel = wc.inventoryPanel;
		gc.boxpanel = wc.BoxPanel;
		gc.plaingpanel = wc.playingPanel;
		// Each listed name must be a public field of GameController. It is set by reflection to a
		// hidden object of the same name.
		foreach (var hidden in new[] { "ropeInfo", "inventoryIsFullInfo", "ScreenWin", "ScreenLose", "tutor", "intro", "btnLoot", "btnRope",
			"btnRopeUp", "btnRopeDown", "CookButton", "btnSleep", "textSleeping", "transformParticles" })
			typeof(GameController).GetField(hidden).SetValue(gc, Hidden(hidden));
		// Fill runs after all the assignments above, so only fields that are still unset get
		// placeholders.
		Fill(gc);
		// After Fill these three start at zero scale, the same hidden state that
		// Creator.HideButtons restores.
		foreach (var scaled in new[] { gc.btnCreator, gc.btnCreatorCancel, gc.Slider }) scaled.transform.localScale = Vector3.zero;
		// PlayerData is not added in this method; the next line relies on gcObject already
		// carrying one.
		var data = gcObject.GetComponent<PlayerData>();
		data.WeaponStats = UI<Text>("WeaponStats");
		data.WeaponStats.enabled = false;

		// The world: loot, a box, water, a campfire, animals, trees, a rope, a bed, coins, props.
		Loot("Bush", new Vector3(0, 1, 10), new[] { ItemType.Berries, ItemType.Stick }, new[] { 3, 2 });
		// The chest keeps its object (doDestroyObject off) and has both its size fields set to 2.
		var chest = Loot("Chest", new Vector3(10, 1, 0), new[] { ItemType.Meat, ItemType.Rope }, new[] { 2, 1 });
		chest.doDestroyObject = false;
		chest.MaxSize = chest.CurrenSize = 2;
		// FishSpot, Spring and Treasure pass empty arrays, so their ingredient, startCount and P
		// lists are all empty.
		Loot("FishSpot", new Vector3(30, 1, 10), new ItemType[0], new int[0]).type = ItemType.Fish;
		var spring = Loot("Spring", new Vector3(30, 1, -10), new ItemType[0], new int[0]);
		spring.IsWater = true;
		spring.isFinite = false;
		var treasure = Loot("Treasure", new Vector3(-10, 1, 0), new ItemType[0], new int[0]);
		treasure.IsMoneyTresure = true;
		treasure.money = 200;
		// The solid river bed on the Water layer has its top at y = 0.05 (-0.45 plus half its
		// height of 1). The Water-tagged trigger above it spans y -1 to 3.
		var river = Obj("RiverDno", null, new Vector3(30, -0.45f, 0));
		river.layer = LayerMask.NameToLayer("Water");
		Box(river, new Vector3(10, 1, 40), false);
		var water = Obj("River", null, new Vector3(30, 1, 0), "Water");
		Box(water, new Vector3(10, 4, 40));
		water.AddComponent<SlowInWater>();
		Box(Obj("Campfire", null, new Vector3(-10, 1, 10), "Campfire"), new Vector3(3, 2, 3));
		Box(Obj("RadiationZone", null, new Vector3(-30, 1, 0), "Radiation"), new Vector3(10, 4, 10));

		var bear = Obj("BearBot", null, new Vector3(0, 1, -30), "Animal");
		Box(bear, new Vector3(1, 2, 1), false);
		bear.AddComponent<AudioSource>();
		var bot = bear.AddComponent<BotController>();
		bot.aggressiveness = BotAggressiveness.Aggressive;
		var sounds = bear.AddComponent<BearSounds>();
		sounds.hello = Resources.Load<AudioClip>("Sounds/BearHello");
		sounds.heyYou = Resources.Load<AudioClip>("Sounds/BearHeyYou");
		bot.weaponController = bear.AddComponent<WeaponController>();
		bot.weaponController.isBot = true;
		// The bear's only weapon is a BearBite of kind Gun with reach 3. BotController.Update
		// fires it when the player comes within that attackDistance.
		var claws = AddWeapon(bear.transform, ItemType.BearBite, WeaponType.Gun, 10, 3);
		claws.isBot = true;
		claws.shootDelay = 1;
		bot.weaponController.weapons = new[] { claws };
		var rabbit = Obj("RabbitBot", null, new Vector3(20, 1, 20), "Animal");
		Box(rabbit, new Vector3(1, 1, 1), false);
		rabbit.AddComponent<AudioSource>();
		// The rabbit is set to Flee rather than Aggressive and has no weapon controller, so
		// BotController.Update returns early for it.
		rabbit.AddComponent<BotController>().aggressiveness = BotAggressiveness.Flee;
		Box(Obj("Tree", null, new Vector3(-20, 1, 20), "Tree"), new Vector3(1, 4, 1), false).gameObject.AddComponent<TreeController>();
		// The stone reuses TreeController under the Tree tag, with ArmorClassW set to 0,
		// ArmorClassS set to 1 and Stone as its resource.
		var stone = Box(Obj("Stone", null, new Vector3(-25, 0.5f, 20), "Tree"), new Vector3(1, 1, 1), false).gameObject.AddComponent<TreeController>();
		stone.ArmorClassW = 0;
		stone.ArmorClassS = 1;
		stone.resource = ItemType.Stone;

		var rock = Obj("TravelRock1", null, new Vector3(40, 1, 40), "TravelRock");
		Box(rock, new Vector3(3, 2, 3));
		rock.AddComponent<TravelRock>();
		// The rope's ends hang from the rock's Rope, shown once a rope is tied.
		var rope = Hidden("Rope", rock.transform).transform;
		var bottom = Obj("RopeBottom", rope, new Vector3(10, 0, 0), "TravelRope").AddComponent<TravelRope>();
		var top = Obj("RopeTop", rope, new Vector3(10, 10, 10), "TravelRope").AddComponent<TravelRope>();
		Box(bottom.gameObject, new Vector3(2, 2, 2));
		Box(top.gameObject, new Vector3(2, 2, 2));
		top.upper = true;
		bottom.otherEnd = top;
		top.otherEnd = bottom;
		Box(Obj("Cliff", null, new Vector3(50, 5, 50)), new Vector3(6, 10, 6), false);
		var bed = Obj("Bed", null, new Vector3(-10, 1, -10));
		Box(bed, new Vector3(3, 2, 3));
		gc.bbed = bed.AddComponent<Sleeping>();
		// Three coin triggers are placed at x -20, -23 and -26 along z = -20, each with an
		// AutoLootItem.
		for (int i = 0; i < 3; i++) Box(Obj("Coin" + i, null, new Vector3(-20 - 3 * i, 1, -20)), new Vector3(1, 1, 1)).gameObject.AddComponent<AutoLootItem>();

		UI<Image>("GlowingArrow").gameObject.AddComponent<Glowing>();
		var random = Obj("RandomRock").AddComponent<RandomMeshMaterial>();
		random.target = random.gameObject;
		random.gameObject.AddComponent<MeshRenderer>();
		random.mats = new[] { new Material { name = "Moss" }, new Material { name = "Granite" } };
		Obj("Mannequin").AddComponent<CharManager>().temp = UI<Text>("MannequinPose");
		// The isometric camera follows the player's transform with height 10 and distY -10.
		var izo = Obj("IzoCamera").AddComponent<FollowIzometr>();
		izo.transformtomove = fps.transform;
		izo.height = 10;
		izo.distY = -10;

		// The skin shop: one parent per form, its entries named by ident.
		string[] shops = { "skin_bear", "skin_rabbit", "skin_owl" };
		for (int s = 0; s < 3; s++)
		{
			var shop = Obj("Shop_" + shops[s], ui).transform;
			for (int i = 0; i < 3; i++)
			{
				// ident runs from 0 to 8; it names the entry and picks its material. For example,
				// the rabbit shop (s = 1) entry 2 gets ident 5 and uses form 2's skin.
				int ident = s * 3 + i;
				var entry = UI<BuySkin>(ident.ToString(), shop);
				entry.gc = gc;
				entry.mesh = forms[s + 1].skin;
				entry.mat = gc.skinMaterials[ident];
				entry.ident = ident;
				entry.category = shops[s];
				// Each shop's first entry is free and already sold, and the others cost 300 and
				// 600. Substring(5) drops "skin_", so an entry reads, for example, "bear skin 2".
				entry.cost = i == 0 ? 0 : 300 * i;
				entry.sold = i == 0;
				entry.txt = shops[s].Substring(5) + " skin " + (i + 1);
				// Fill runs last, so it supplies only the fields not set above.
				Fill(entry);
			}
		}
	}
}
