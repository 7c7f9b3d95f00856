// Builds in code the scene that the Unity editor would hold for the game: one object per manager,
// each inspector reference filled with an object named after its field (arrays as name[i]), and the
// prefabs (stages, the block, the effects) under an inactive root, so only their clones take part.
// The art is blank: sprites have names, clips have lengths.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Renvilia;

public static class SceneBuilder
{
	public static GameObject Build()
	{
		// Destroys every object of any scene built before, running OnDestroy on woken scripts and
		// dropping pending Invokes. A destroyed cached singleton compares equal to null, so each
		// Instance getter looks up the new object.
		Engine.Clear();
		GameObject scene = new GameObject("Scene");
		// While the root is inactive, AddComponent wakes nothing, so no Awake or OnEnable runs
		// before the references below are set. SetActive(true) at the end wakes the tree in build
		// order, each object's components before its children.
		scene.SetActive(false);
		// Each prefab object under this root is itself left active. A clone, which Engine.Clone
		// places at the top with no parent, is therefore active at once and wakes as it is made.
		GameObject prefabs = Child(scene, "Prefabs", false);

		// The tables come first: other objects read them as they wake.
		XmlManager xml = Add<XmlManager>(scene);
		// Ordinal sorting keeps the table order the same whatever order the file system lists the
		// files in.
		string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), "*.xml");
		Array.Sort(files, StringComparer.Ordinal);
		xml.m_textAssets = Array.ConvertAll(files, f => new TextAsset(File.ReadAllText(f)) { name = Path.GetFileNameWithoutExtension(f) });
		// With this size the stub camera maps one world unit to one pixel, centred: a point at
		// (100, 50) from the camera lands at (width / 2 + 100, height / 2 + 50).
		Add<Camera>(scene, "Main Camera").orthographicSize = Screen.height / 2f;

		// Fill makes the UI's GameObject references inactive, except the two named, which start
		// active.
		UiManager ui = Fill(Add<UiManager>(scene), false, "spriteWhiteBack", "spriteMainLogo");
		Clips(ui.aniGetCarrot, "GetCarrot");
		Clips(ui.aniCanNotMoveDirection, "end");
		Clips(ui.loadingAni, "loading");
		// Fill leaves arrays alone, so each array is built here with ten children, one per stage.
		// Start buttons and boxes start active, bunnies inactive.
		ui.uiStageStartBtn = Children(ui.uiStage, "uiStageStartBtn", 10, true);
		ui.uiStageBunny = Children(ui.uiStage, "uiStageBunny", 10, false);
		ui.uiStageBox = Children(ui.uiStage, "uiStageBox", 10, true);

		ItemCountManager counts = Fill(Add<ItemCountManager>(scene), true);
		counts.returnCount = counts.upgradeCount = counts.clearCount = counts.breakCount = 3;
		Add<UnityAds>(scene);
		Add<AdmobAds>(scene);
		BonusCarManager cars = Add<BonusCarManager>(scene);
		cars.enterTimeTarget = 20f;
		cars.objCar01 = Child(cars.gameObject, "objCar01", false);
		cars.objCar01.AddComponent<BonusCarDestroy>().ani = Clips(cars.objCar01.AddComponent<Animation>(), "DownMoveCar", "UpMoveCar");
		cars.objCar02 = Child(cars.gameObject, "objCar02", false);
		cars.objCar02.AddComponent<BonusCarDestroy1>().ani = Clips(cars.objCar02.AddComponent<Animation>(), "DownMoveCar", "UpMoveCar");
		cars.parents = Child(cars.gameObject, "parents");
		Fill(Add<GameStartManager>(scene), true);
		Fill(Add<FrontAdsManager>(scene), true);
		BonusCarPopUp popUp = Fill(Add<BonusCarPopUp>(scene), true);
		// Four item objects, which UpdateString maps to itemnum 1 to 4 through index itemnum - 1.
		// They start inactive.
		popUp.objItem = Children(popUp.gameObject, "objItem", 4, false);

		// The town: bunnies wander inside the four corners.
		BunnyRound round = Add<BunnyRound>(ui.uiTown, "Town");
		// The corners sit 300 units from the centre, stored in the order top, right, bottom, left.
		round.m_transPositions = Array.ConvertAll(new[] { "TOP", "RIGHT", "BOTTOM", "LEFT" }, n => Child(round.gameObject, n).transform);
		round.m_transPositions[0].localPosition = new Vector3(0f, 300f, 0f);
		round.m_transPositions[1].localPosition = new Vector3(300f, 0f, 0f);
		round.m_transPositions[2].localPosition = new Vector3(0f, -300f, 0f);
		round.m_transPositions[3].localPosition = new Vector3(-300f, 0f, 0f);
		// Both clips loop and send EndAni each cycle: the event at time 1 fires as the time
		// crosses 1, then the time wraps back.
		AnimationClip idle = Clip("bunny_idle", 1f, "EndAni"), walk = Clip("bunny_walk", 1f, "EndAni");
		BunnyTown town = Fill(Add<BunnyTown>(scene), true);
		town.townBunny = Children(round.gameObject, "townBunny", 10, false);
		for(int i = 0; i < 10; ++i)
		{
			GameObject bunny = town.townBunny[i];
			// The bunnies stand 40 units apart, from x = -180 for the first to 180 for the tenth,
			// inside the corners. OnBunny later turns on one per cleared stage.
			bunny.transform.localPosition = new Vector3(40f * i - 180f, 0f, 0f);
			BunnyWandering wandering = Fill(bunny.AddComponent<BunnyWandering>(), true);
			BunnyAnimation animation = bunny.AddComponent<BunnyAnimation>();
			animation.m_bunnyWandering = wandering;
			animation.m_ani = bunny.AddComponent<Animation>();
			// Clips are added under their own names, so Play with a clip's name finds it.
			animation.m_ani.AddClip(idle, idle.name);
			animation.m_ani.AddClip(walk, walk.name);
			animation.m_aniDatas = new[] { Ani(idle), Ani(walk) };
		}

		AppManager app = Fill(Add<AppManager>(scene), false, "m_objChangeLanguage", "engCheck");
		string[] labels = { "labelShop", "labelOption", "labelStage", "labelTown" };
		for(int i = 0; i < labels.Length; ++i)
		{
			GameObject label = Child(app.m_objChangeLanguage, labels[i]);
			label.AddComponent<UILabel>();
			label.AddComponent<SlLocalize>().key = 2001 + i;
		}
		SoundManager sound = Fill(Add<SoundManager>(scene), true);
		sound.m_clips = new[] { Blank("snd_scroll", 0.3f), Blank("snd_click", 0.2f) };
		BgmManager bgm = Add<BgmManager>(scene);
		bgm.m_audioSource = bgm.gameObject.AddComponent<AudioSource>();
		bgm.m_audioClips = new[] { Blank("bgm_01", 60f), Blank("bgm_02", 60f) };
		Add<PlaySound>(scene, "btnClickSound");
		Add<UIData>(scene);
		VectorTest vectorTest = Fill(Add<VectorTest>(scene), true);
		vectorTest.gameObject.SetActive(false);
		vectorTest.m_B.localPosition = new Vector3(100f, 0f, 0f);
		vectorTest.m_C.localPosition = new Vector3(50f, 50f, 0f);
		UIViewport viewport = Add<UIViewport>(scene, "Viewport Camera");
		viewport.gameObject.AddComponent<Camera>();
		viewport.topLeft = Child(scene, "topLeft").transform;
		viewport.topLeft.localPosition = new Vector3(-200f, 300f, 0f);
		viewport.bottomRight = Child(scene, "bottomRight").transform;
		viewport.bottomRight.localPosition = new Vector3(200f, -100f, 0f);

		// The game: the board under a panel, zoomed by MissionSuccessDirect when a stage is cleared.
		Add<PlayManager>(scene);
		StageManager stages = Add<StageManager>(scene);
		stages.m_prefStages = new GameObject[10];
		for(int i = 0; i < 10; ++i)
		{
			Stage stage = Add<Stage>(prefabs, "Stage" + i);
			stage.m_slotSize = 4;
			// Every stage gets m_slotSize 4 and creates blocks of type 2 and type 4, with weights
			// 9 and 1.
			stage.m_blockCreateRates = new[] { new BlockCreateRate { m_type = 2, m_rate = 9 }, new BlockCreateRate { m_type = 4, m_rate = 1 } };
			// Stage i asks for one block of type 16 << i: 16 for Stage0, 32 for Stage1, up to 8192
			// for Stage9.
			stage.m_missionTargets = new[] { new Stage.MissionTarget { count = 1, m_targetType = 16L << i } };
			stage.m_useBlockName = "Block";
			stages.m_prefStages[i] = stage.gameObject;
		}
		Add<RememberBlocksManager>(scene);
		GameObject uiRoot = Child(scene, "UI Root");
		uiRoot.AddComponent<UIPanel>();
		MissionSuccessDirect direct = Add<MissionSuccessDirect>(uiRoot, "Board");
		direct.m_directScl = new Vector3(2f, 2f, 1f);
		direct.m_ani = Clips(direct.gameObject.AddComponent<Animation>(), "menu_hide", "menu_show");
		BlockManager blocks = Fill(Add<BlockManager>(direct.gameObject), true);
		Block block = Fill(Add<Block>(prefabs, "Block"), true);
		Clips(block.m_animation, "block_create");
		block.m_labelNumberForBlockList.gameObject.SetActive(false);
		GameObject collider = Child(block.gameObject, "Collider");
		collider.AddComponent<Collider>();
		// BlockClick points back at the prefab's Block. Cloning remaps references inside the
		// copied tree, so a clone's BlockClick points at the clone's Block.
		collider.AddComponent<BlockClick>().m_block = block;
		blocks.m_prefBlocks = new[] { block.gameObject };
		SlotManager slots = Fill(Add<SlotManager>(direct.gameObject), true);
		slots.m_slotTransPositions = new Transform[16];
		for(int i = 0; i < 16; ++i)
		{
			// Slot i is named row then column and placed 100 units apart: i = 6 gives the name
			// "12" and the position (200, 100).
			slots.m_slotTransPositions[i] = Child(slots.m_transSlotPanel.gameObject, string.Format("{0}{1}", i / 4, i % 4)).transform;
			slots.m_slotTransPositions[i].localPosition = new Vector3(i % 4 * 100f, i / 4 * 100f, 0f);
		}
		EffectManager effects = Add<EffectManager>(direct.gameObject);
		effects.m_prefEffects = Array.ConvertAll(new[] { "FxUpgrade", "FxRemove", "FxUp", "FxClear" }, n => Effect(prefabs, n));

		StepManager steps = Add<StepManager>(scene);
		// Steps are listed in this order, each on its own inactive child, and the first,
		// StepCreate, becomes the start step.
		foreach(Type type in new[] { typeof(StepCreate), typeof(StepUserInput), typeof(StepStateUpdate), typeof(StepMove), typeof(StepBlockUpdate), typeof(StepMissionCheck), typeof(StepMissionSuccess), typeof(StepItemUse) })
			steps.m_stepList.Add((Step)Child(steps.gameObject, type.Name, false).AddComponent(type));
		steps.m_startStep = steps.m_stepList[0];
		ScrollHandler scroll = Add<ScrollHandler>(scene);
		scroll.m_collider = scroll.gameObject.AddComponent<Collider>();
		Add<EventCountManager>(scene);
		Add<BlockScroll>(scene);
		Add<BlockSelected>(scene);
		Add<BlockSorting>(scene);
		Clips(Fill(Add<ItemManager>(scene), true).m_aniItemUI, "item_use", "item_cancel");
		Fill(Add<ItemUseExplain>(scene), true);
		GameObject items = Child(scene, "Items");
		Add<ItemReturn>(items).m_itemExplainIndex = 1001;
		ItemBlockRemove remove = Add<ItemBlockRemove>(items);
		remove.m_itemExplainIndex = 1002;
		remove.m_shake = Fill(Add<ObjectShake>(uiRoot), true);
		Clips(remove.m_shake.m_aniShake, "shake");
		Add<ItemBlockUpgrade>(items).m_itemExplainIndex = 1003;
		Add<ItemClearLowBlock>(items).m_itemExplainIndex = 1004;
		Add<ItemUseCancel>(items);
		Fill(Add<ShowMissionBlocks>(uiRoot), false);
		Fill(Add<MissionTargetStatus>(uiRoot), true);
		Add<GameStart>(scene);

		scene.SetActive(true);
		return scene;
	}

	/// <summary>
	/// worldPositionStays is false, so the new child keeps a local position of zero under its
	/// parent.
	/// </summary>
	public static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject parent, string name = null) where T : Component
	{
		return Child(parent, name ?? typeof(T).Name).AddComponent<T>();
	}

	static GameObject[] Children(GameObject parent, string name, int count, bool active)
	{
		GameObject[] children = new GameObject[count];
		for(int i = 0; i < count; ++i)
			children[i] = Child(parent, string.Format("{0}[{1}]", name, i), active);
		return children;
	}

	// Each empty inspector reference gets a child named after its field: GameObjects on when active
	// says so (the names given are the other way), components and transforms on.
	static T Fill<T>(T c, bool active, params string[] others) where T : Component
	{
		// Only public instance fields that are still null are filled, derived types' fields
		// included; arrays and other field types are left alone. With active false and one name
		// given, that GameObject field starts active and the others inactive.
		foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if(f.GetValue(c) != null)
				continue;
			if(f.FieldType == typeof(GameObject))
				f.SetValue(c, Child(c.gameObject, f.Name, active != Array.IndexOf(others, f.Name) >= 0));
			else if(f.FieldType == typeof(Transform))
				f.SetValue(c, Child(c.gameObject, f.Name).transform);
			else if(typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(c, Child(c.gameObject, f.Name).AddComponent(f.FieldType));
		}
		return c;
	}

	/// <summary>
	/// Without an end event the clip keeps the stub's Once wrap mode and stops at its length. With
	/// one, it loops and sends the event as each cycle ends.
	/// </summary>
	static AnimationClip Clip(string name, float length, string endEvent = null)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		if(endEvent != null)
		{
			clip.wrapMode = WrapMode.Loop;
			clip.AddEvent(new AnimationEvent { functionName = endEvent, time = length });
		}
		return clip;
	}

	static Animation Clips(Animation animation, params string[] names)
	{
		foreach(string name in names)
			animation.AddClip(Clip(name, 1f), name);
		return animation;
	}

	static BunnyAnimation.AniData Ani(AnimationClip clip)
	{
		return new BunnyAnimation.AniData { m_clip = clip, m_minActiveCount = 1, m_maxActiveCount = 3 };
	}

	static AudioClip Blank(string name, float seconds)
	{
		// Mono at 8000 samples per second: 0.3 seconds gives 2400 samples, which the clip reads
		// back as a length of 0.3 seconds.
		return AudioClip.Create(name, (int)(seconds * 8000), 1, 8000, false);
	}

	static GameObject Effect(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		Effect effect = go.AddComponent<Effect>();
		effect.m_animator = go.AddComponent<Animator>();
		ParticleSystem particles = go.AddComponent<ParticleSystem>();
		// The stub particle system times itself from its construction. A clone builds a new one
		// that copies this duration but not the start time, so each clone emits for 0.5 seconds
		// from when it is made.
		particles.duration = 0.5f;
		effect.m_particles = new[] { particles };
		go.AddComponent<Renderer>().sharedMaterial = new Material { name = name };
		go.AddComponent<UtilNGUIRenderQueue>();
		return go;
	}
}
