using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Effects;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The host's part: builds each scene in code, with the objects the scripts look up by name and
/// tag and the Inspector values they read. Blank clips, materials and particle systems stand in
/// for sound and art.
/// </summary>
public static class Scenes
{
	public static GameObject Build(string scene) => scene switch
	{
		"island" => Island(),
		"river" => River(),
		"bratafen" => Bratafen(),
		_ => null,
	};

	static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

	static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>A box collider the size of the object's scale.</summary>
	static GameObject Box(GameObject go, Vector3 size, bool trigger)
	{
		go.transform.localScale = size;
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	static ParticleSystem Particles(string name, GameObject parent = null, string tag = "Untagged") =>
		Make(name, Vector3.zero, parent, tag).AddComponent<ParticleSystem>();

	static Text Label(string name, GameObject canvas, string text, float x = 0, float y = 0)
	{
		var t = Make(name, new Vector3(x, y, 0), canvas).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Picture(string name, GameObject canvas) => Make(name, Vector3.zero, canvas).AddComponent<Image>();

	static MeshRenderer Mesh(GameObject go, int materials = 1)
	{
		var r = go.AddComponent<MeshRenderer>();
		var mats = new Material[materials];
		for (int i = 0; i < materials; i++) mats[i] = new Material();
		r.materials = mats;
		return r;
	}

	static jellybeanexplosion Exploder(string name, Vector3 position)
	{
		var e = Make(name, position).AddComponent<jellybeanexplosion>();
		e.count = 3;
		return e;
	}

	public static GameObject Island()
	{
		Engine.Clear();
		var canvas = Make("Canvas", Vector3.zero);
		canvas.AddComponent<Canvas>();
		Make("gameuiobject", Vector3.zero);
		Make("pausemenuobject", Vector3.zero);
		Picture("jellybeancounterimage", canvas).transform.localPosition = new Vector3(800, 450, 0);
		Picture("questbackimage", canvas);
		Label("yougotasheeptext", canvas, "");
		Label("progresstext", canvas, "");
		Label("dothethingtext", canvas, "Bring the sheep to the corral!");
		Label("dothethingtext 1", canvas, "Drop the skittles in the pool!");
		Label("dothethingtext 2", canvas, "Light the lollipops!");
		Label("dothethingtext 3", canvas, "Find the green mint!");
		var sheeptext = Label("sheepcollectiontext", canvas, "", -600, 200);
		var skittletext = Label("skittlecollectiontext", canvas, "", -600, 170);
		var loltext = Label("lolcollectiontext", canvas, "", -600, 140);
		var minttext = Label("Green Mint Found Text", canvas, "0 / 1 green mint found", -600, 110);
		Label("QuestTitleText", canvas, "Quests", -600, 240);
		Picture("check0", canvas);
		Picture("check1", canvas);
		Picture("check2", canvas);
		Picture("EndImage", canvas).enabled = false;
		Picture("IntroImage", canvas);
		Picture("introbackground", canvas);
		Label("questcompletetext", canvas, "QUEST COMPLETE!");
		Label("JellyBeansText", canvas, "", 800, 450);
		Label("completetext", canvas, "You have enough jelly beans! Find the boat!");
		var increasetext = Label("increasetext", canvas, "+1", 0, 100);
		var introtext = Label("introtext", canvas, "Press Space to start");
		var blacksquare = Picture("blacksquare", canvas).gameObject;
		var boatcanvas = Make("boatcanvas", Vector3.zero, canvas);
		Label("boattext", boatcanvas, "All aboard!");
		Label("carrytext", canvas, "Click to pick up");
		Label("droptext", canvas, "Click to drop");
		Label("cheatstextdessertedisland", canvas, "CHEATS ENABLED");
		Label("actualcheatslisting", canvas, "Tab fly, ` beans, Backspace FPS, 7 end, 5 respawn, 8 trip, 9 transition");
		var respawnscreen = Picture("RespawnScreen", canvas);
		var locator = Make("LocatorHUD", Vector3.zero, canvas);
		locator.AddComponent<LocatorHUD>();
		Picture("locatorarrow", locator);

		Particles("progressparticles");
		Particles("Abyssal_Worms");
		Particles("Chrono_Gale");
		Particles("Chrono_Gale2");
		Particles("Scorching_Smoke");
		Particles("playercamvictoryparticles");
		Make("GameMusic", Vector3.zero).AddComponent<AudioSource>().Play();
		Make("finalmusic", Vector3.zero).AddComponent<AudioSource>();
		Make("EndMusic", Vector3.zero).AddComponent<AudioSource>();
		Make("fireworkssound", Vector3.zero).AddComponent<fireworkssound>().fireworkssoundclip = Clip("fireworks");

		// The player: controller, pickup and respawn, its camera and the pickup collider.
		var player = Box(Make("Player", new Vector3(0, 1, 0), null, "Player"), new Vector3(1, 2, 1), false);
		player.AddComponent<FirstPersonController>();
		var pickup = player.AddComponent<PickupObject>();
		pickup.carrydistance = 3;
		pickup.distancetodisplaytext = 5;
		pickup.sheepthrowforce = 10;
		pickup.transmaterial = new Material();
		pickup.opaquematerial = new Material();
		pickup.blocksound = Clip("block");
		var codenet = player.AddComponent<CodeNet>();
		codenet.yposition_death = -50;
		codenet.deathsound = Clip("death");
		codenet.respawnsound = Clip("respawn");
		codenet.RespawnScreen = respawnscreen;
		var cam = Make("FirstPersonCharacter", new Vector3(0, 0.3f, 0), player, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Vortex>();
		cam.AddComponent<SunShafts>();
		cam.AddComponent<BloomOptimized>();
		cam.AddComponent<spinvortex>();
		Box(Make("pickupcollider", Vector3.zero, player, "pickupobjectscollider"), new Vector3(1.2f, 1.1f, 1.2f), true);

		// Cameras for the intro, the transition and the boat ending.
		var island = Make("island", Vector3.zero);
		var cinematic = Make("cinematiccamera", new Vector3(0, 50, -100), null, "CinematicCam");
		cinematic.AddComponent<Camera>();
		var orbit = cinematic.AddComponent<CinematicCamera>();
		orbit.target = island;
		orbit.rotationspeed = 10;
		Make("transitioncamera", Vector3.zero).AddComponent<Camera>();
		var boatcam = Make("boatcam", new Vector3(-20, 10, -20));
		boatcam.AddComponent<Camera>();
		Particles("boatcamfireworks", boatcam);
		var boat = Make("movingboat", new Vector3(-15, 0, 0));
		boat.AddComponent<boatcutscene>().speed = 5;

		// The jelly bean prefab and the quest feedback prefabs.
		var bean = Box(Make("jellybean", Vector3.zero), new Vector3(0.5f, 0.5f, 0.5f), true);
		bean.AddComponent<jellybeanpickup>();
		Mesh(bean);
		Engine.MakePrefab(bean);
		var feedback = Engine.MakePrefab(Make("questfeedback", Vector3.zero));
		var startfeedback = Engine.MakePrefab(Make("queststartfeedback", Vector3.zero));

		var global = Make("globalscripts", Vector3.zero);
		var gq = global.AddComponent<gamequests>();
		global.AddComponent<CameraController>();
		global.AddComponent<pausemenureal>();
		global.AddComponent<FPSDisplay>();
		global.AddComponent<CheatsForDessertedIsland>();
		gq.questfeedbackobject = feedback;
		gq.questfeedbackobject1 = startfeedback;
		gq.firstJellyBeanPickUpSound = Clip("firstjellybean");
		gq.IntroSound1 = Clip("intro1");
		gq.IntroSound2 = Clip("intro2");
		gq.inverted = new Material { name = "inverted" };
		gq.normal = new Material { name = "normal" };
		gq.icetexture = new Texture { name = "ice" };
		gq.questcompleteSound = Clip("questcomplete");
		gq.questprogressSound = Clip("questprogress");
		gq.queststartSound = Clip("queststart");
		gq.increasetext = increasetext;
		gq.introText = introtext;
		gq.textspeedincreasetext = 1;
		gq.blacksquare = blacksquare;
		gq.jellybean = bean;
		gq.speedofintro = 0.5f;
		gq.speedofintrotranslation = 0.5f;
		gq.numberofjellybeansforboat = 3;
		gq.lolstobecollected = 1;
		gq.sheepcollectiontext = sheeptext;
		gq.skittlecollectiontext = skittletext;
		gq.lollipopcollectiontext = loltext;
		gq.findgreentext = minttext;
		Make("triggersystem", Vector3.zero).AddComponent<triggersystem>();

		// Sheep quest: a sheep in front of the player and the corral beyond it.
		var sheepobj = Box(Make("sheep", new Vector3(0, 1.6f, 4), null, "sheep"), Vector3.one, false);
		var sheepscript = sheepobj.AddComponent<sheep>();
		sheepscript.sheepsound1 = Clip("baa1");
		sheepscript.sheepsound2 = Clip("baa2");
		sheepscript.sheepsound3 = Clip("baa3");
		sheepobj.AddComponent<FirstPersonController>();
		sheepobj.AddComponent<Pickupable>();
		sheepobj.AddComponent<Rigidbody>().useGravity = false;
		Mesh(sheepobj, 6);
		Make("wool", Vector3.zero, sheepobj).AddComponent<ParticleSystemRenderer>();
		var pen = Box(Make("SheepPen", new Vector3(0, 1, 12)), new Vector3(4, 4, 4), true);
		pen.AddComponent<ParticleSystem>();
		var sheeppen = pen.AddComponent<SheepPen>();
		sheeppen.sheep_to_be_collected_for_quest = 1;
		sheeppen.exploder = Exploder("sheepexploder", new Vector3(0, 1, 12));

		// Skittle quest: a skittle resting above the pool.
		var pool = Box(Make("skittlepool", new Vector3(10, 0, 10)), new Vector3(4, 2, 4), true);
		pool.AddComponent<ParticleSystem>();
		var activator = pool.AddComponent<SKITTLEACTIVATOR>();
		activator.poopsound = Clip("splash");
		activator.skittles_to_be_collected_for_quest = 1;
		activator.exploderforthis = Exploder("skittleexploder", new Vector3(10, 1, 10));
		var skittle = Box(Make("skittle", new Vector3(10, 4, 10), null, "skittle"), new Vector3(0.5f, 0.5f, 0.5f), false);
		skittle.AddComponent<Pickupable>();
		skittle.AddComponent<Rigidbody>().useGravity = false;

		// Lollipop quest.
		var lolly = Box(Make("swirlypop", new Vector3(10, 1, 0)), new Vector3(2, 2, 2), true);
		Mesh(Make("lollipophead", Vector3.zero, lolly), 2);
		var pop = lolly.AddComponent<swirlypop>();
		pop.lollipopchangesoundPOOP = Clip("lollipop");
		pop.parentparts = Particles("lollipopparticles", lolly);
		pop.exploderforthis = Exploder("lollipopexploder", new Vector3(12, 1, 0));

		// Green mint quest and the doors of quests 0 and 1.
		var mint = Box(Make("greenmint", new Vector3(-10, 1, 5), null, "thegreenone"), new Vector3(0.5f, 0.5f, 0.5f), false);
		mint.AddComponent<Pickupable>();
		mint.AddComponent<Rigidbody>().useGravity = false;
		Box(Make("spearmist", new Vector3(-10, 1, 10)), new Vector3(4, 4, 4), true).AddComponent<GreenMintDropZone>();
		Box(Make("door0", new Vector3(0, 1, -10)), new Vector3(2, 3, 0.5f), false).AddComponent<doorscript>().questnumber = 0;
		Box(Make("door1", new Vector3(3, 1, -10)), new Vector3(2, 3, 0.5f), false).AddComponent<doorscript>().questnumber = 1;

		// The boat the player boards at the end.
		Box(Make("boat", new Vector3(-10, 1, 0)), new Vector3(3, 3, 3), true).AddComponent<Interactable>();

		// Pads, zones and triggers around the island.
		AddPad<Bounce1>(new Vector3(20, 0, 0), b => { b.bouncesound = Clip("bounce"); b.vol = 1; });
		AddPad<Bounce2>(new Vector3(20, 0, 5), b => { b.bouncesound = Clip("bounce"); b.vol = 1; });
		AddPad<Bounce3>(new Vector3(20, 0, 10), b => { b.bouncesound = Clip("bounce"); b.vol = 1; });
		Box(Make("trench", new Vector3(30, 0, 0)), new Vector3(4, 2, 4), true).AddComponent<trenchdeathzone>();
		Box(Make("iceplatform", new Vector3(30, 0, 10)), new Vector3(4, 2, 4), true).AddComponent<slipperyplatform>();
		Particles("snow", null, "snowparticles");
		Particles("reversedsnow", null, "reversesnow");
		Box(Make("snowzone", new Vector3(40, 0, 0)), new Vector3(4, 2, 4), true).AddComponent<ActivateDeactivateSnow>();
		Box(Make("reversesnowzone", new Vector3(40, 0, 10)), new Vector3(4, 2, 4), true).AddComponent<ReverseSnowZone>();
		Box(Make("dialoguetrigger", new Vector3(50, 0, 0)), new Vector3(4, 2, 4), true).AddComponent<DialogueTriggerScript>().dialogueToPlay = Clip("dialogue");
		var snowball = Make("snowball", new Vector3(60, 300, 0));
		snowball.AddComponent<Rigidbody>();
		var rolling = snowball.AddComponent<snowballrolling>();
		rolling.growthrate = 0.5f;
		rolling.maxsize = 5;
		rolling.minspeedtogrow = 2;
		rolling.snowballsound = Clip("snowball");
		rolling.thissource = snowball.AddComponent<AudioSource>();

		// Bad trip scenery.
		for (int i = 0; i < 2; i++) Mesh(Make("jelloplatform" + i, new Vector3(70, 0, i * 5), null, "jelloplatform"));
		var jelly = Make("wobblyjelly", new Vector3(70, 0, 10));
		var anim = jelly.AddComponent<Animation>();
		anim.AddClip(new AnimationClip(), "Take 001");
		jelly.AddComponent<SPEEDUPTHEANIMATION>();

		// Sharks, the garden and the hose.
		var shark = Make("shark", Vector3.zero, null, "Shark");
		shark.AddComponent<sharkflocking>().sharkspeed = 400;
		Engine.MakePrefab(shark);
		var growable = Box(Make("growable", Vector3.zero), Vector3.one, false);
		Mesh(growable);
		Particles("bloomparticles", growable);
		growable.AddComponent<shrinkinggardenobject>();
		Engine.MakePrefab(growable);
		var spawner = Make("spawner", Vector3.zero).AddComponent<SpawnObjects>();
		spawner.sharkprefab = shark;
		spawner.growableobject1 = growable;
		spawner.spawnsharks = true;
		spawner.amountofsharks = 5;
		spawner.amountofgrowables_basic = 3;
		var hose = Make("superhose", new Vector3(150, 20, 50));
		hose.AddComponent<SuperHose>();
		Particles("spray", hose);
		Object.Instantiate(growable, new Vector3(150, 20, 60), Quaternion.identity);
		Make("valuechanger", Vector3.zero).AddComponent<ChangeValues>();

		// Moving and animated scenery, menus and time.
		var platform = Make("movingplatform", new Vector3(80, 0, 0)).AddComponent<PlatformMovement>();
		platform.IsMoving = true;
		platform.mode0_is_Z_1_is_Y_2_is_X = 1;
		platform.speedofmovement = 2;
		platform.rangeofmovement = 3;
		var water = Make("water", new Vector3(0, -1, 0));
		Mesh(water);
		water.AddComponent<AnimateTexture>().speedoftexturemovementfactor = 0.2f;
		var terrain = Make("terrain", new Vector3(0, -2, 0));
		terrain.AddComponent<Terrain>();
		terrain.AddComponent<AnimateTerrainTexture>();
		Particles("fireflies").gameObject.AddComponent<ParticleAcceleration>().accel = 5;
		Make("spincam", new Vector3(90, 0, 0)).AddComponent<SPINCAM>().speed = 30;
		Make("spinner", new Vector3(90, 0, 5)).AddComponent<spin>();
		Make("billboard", new Vector3(90, 0, 10)).AddComponent<Billboard>();
		Make("menu", Vector3.zero).AddComponent<MenuStuff>();
		Make("pausemenu", Vector3.zero).AddComponent<PauseMenu>();
		Make("input", Vector3.zero).AddComponent<MyInput>();
		return global;
	}

	static void AddPad<T>(Vector3 position, System.Action<T> set) where T : Component, new()
	{
		var pad = Box(Make(typeof(T).Name, position), new Vector3(2, 1, 2), true);
		Mesh(pad);
		set(pad.AddComponent<T>());
	}

	public static GameObject River()
	{
		Engine.Clear();
		var cam = Make("Main Camera", new Vector3(0, 50, 0), null, "MainCamera");
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<ExtendedFlycam>();
		var terrain = Box(Make("Terrain", new Vector3(0, -1, 0)), new Vector3(200, 2, 200), false);
		var canvas = Make("Canvas", Vector3.zero);
		canvas.AddComponent<Canvas>();

		var node = Box(Make("PlaceableNode", Vector3.zero), new Vector3(2, 2, 2), false);
		var nodescript = node.AddComponent<PlaceableNodeScript>();
		node.AddComponent<LineRenderer>();
		Mesh(Make("nodemesh", Vector3.zero, node));
		nodescript.placementparticles = Particles("placementparticles", node);
		nodescript.idleparticles = Particles("idleparticles", node);
		nodescript.deleteparticles = Particles("deleteparticles", node);
		nodescript.draggingparticles = Particles("draggingparticles", node);
		nodescript.startsizeofbeam = 4;
		nodescript.endsizeofbeam = 2;
		Engine.MakePrefab(node);

		var fireworks = Make("fireworks", Vector3.zero);
		var show = fireworks.AddComponent<PlayFireWorks>();
		show.red = Particles("red", fireworks);
		show.blue = Particles("blue", fireworks);
		show.green = Particles("green", fireworks);
		show.pink = Particles("pink", fireworks);
		show.yellow = Particles("yellow", fireworks);
		show.orange = Particles("orange", fireworks);
		show.purple = Particles("purple", fireworks);
		show.white = Particles("white", fireworks);
		show.cyan = Particles("cyan", fireworks);
		show.pink2 = Particles("pink2", fireworks);

		var global = Make("globalscripts", Vector3.zero);
		var objectives = global.AddComponent<GameObjectives>();
		objectives.GameObjectiveTimeLimit = 60;
		objectives.goTerrain = terrain;
		objectives.PlaceableNode = node;
		objectives.globalscripts = global;
		objectives.distanceBetweenNodes = 5;
		objectives.fireworks = fireworks;
		global.AddComponent<GameHUD>().victorytext = Label("victorytext", canvas, "");
		global.AddComponent<MouseHelper>().dragdistancetext = Label("dragdistancetext", canvas, "");
		global.AddComponent<Cheats>().cheatsText = Label("cheatstext", canvas, "");
		return global;
	}

	public static GameObject Bratafen()
	{
		Engine.Clear();
		var cam = Make("Main Camera", new Vector3(0, 0, -10), null, "MainCamera");
		cam.AddComponent<Camera>();
		var controller = Make("player", new Vector3(0, 0, 20)).AddComponent<BRATAFEN_GameController>();
		controller.speed = 5;
		string[] names = { "top", "bottom", "left", "right" };
		Vector3[] places = { new Vector3(0, 3, 0), new Vector3(0, -3, 0), new Vector3(-3, 0, 0), new Vector3(3, 0, 0) };
		for (int i = 0; i < 4; i++)
		{
			var button = Box(Make("button " + names[i], places[i]), new Vector3(2, 2, 0.2f), false).AddComponent<BRATAFEN_ButtonTrigger>();
			button.gc = controller;
			button.butno = i + 1;
		}
		var change = Box(Make("changescene", new Vector3(6, -4, 0)), new Vector3(2, 1, 0.2f), false).AddComponent<BRATAFEN_ChangeScene>();
		change.SceneName = "island";
		change.KeyboardKEY = "return";
		var water = Make("water", new Vector3(0, 0, 30));
		Mesh(water);
		water.AddComponent<BRATAFEN_ScrollingUVs>();
		return controller.gameObject;
	}
}
