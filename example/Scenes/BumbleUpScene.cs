/*
 * Builds the BumbleUp game scene after the common game part, in an order the wiring relies on:
 * character item components, the shared Blank material, the game object with its environments and
 * hazard sounds, the player, the camera follow on GameSceneCommon's camera, the tutorial UI, then
 * the two pools and their managers. The roots made here go to Make's pending list and start
 * together when Host's registered builder calls Make.Activate, so each Awake sees fields already
 * set. Platform and obstacle templates are made with Make.Prefab under the inactive Prefabs holder
 * and reach the game only through the pools' prefabs arrays.
 */
using BumbleUp;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// BumbleUp, on the common part: the player with its hop animation, shield and "+1" ruby text;
	/// the platform pool (each platform holds a ruby, shield, power, blade, laser and spike, all off)
	/// and the obstacle pool (spiral, random rotation, zig-zag); their managers, the hazard sounds,
	/// the environments and the tutorial hints. The game camera follows the player.
	/// </summary>
	public static class BumbleUpScene
	{
		/// <summary>
		/// World width of a stair step; the laser beam takes the same width, so it spans the whole
		/// step.
		/// </summary>
		const float Width = 5f;
		/// <summary>
		/// Set in Build before Platform runs, since Platform reads it for the laser; each build
		/// makes a new one.
		/// </summary>
		static Material Blank;

		/// <summary>
		/// A static constructor runs once, before the first Build, so the event is added a single
		/// time however often the scene is built.
		/// </summary>
		static BumbleUpScene()
		{
			// The hop clip's event: the tutorial hint switches sides as the character lands.
			Animator.AddEvent("jump", "SwitchTutorial", 0.25f);
		}

		[SceneBuilder(Scenes.BumbleUp)]
		public static void Build()
		{
			GameSceneCommon.Build(GameMode.BUMBLE_UP);
			// This class's own Characters method; inside it, the Example.Characters class has to
			// be named in full.
			Characters();
			Blank = Make.Material("bumbleup_blank");

			GameObject game = Make.Object("BumbleUpGame", null, typeof(BumbleUpSetLayerMatrix), typeof(BumbleUpGamePlay), typeof(BubmleUpSoundClips));
			BumbleUpGamePlay gamePlay = game.GetComponent<BumbleUpGamePlay>();
			// Three environments, one per color: environment i gets the empty mesh stair_i and
			// colors[i] as its panel color.
			Color[] colors = { new Color(0.4f, 0.7f, 1f), new Color(1f, 0.6f, 0.4f), new Color(0.6f, 1f, 0.5f) };
			gamePlay.environments = new BumbleUpGamePlay.Environments[colors.Length];
			for (int i = 0; i < colors.Length; i++)
			{
				gamePlay.environments[i] = new BumbleUpGamePlay.Environments { stairMesh = new Mesh { name = "stair_" + i }, panelColor = colors[i] };
			}
			BubmleUpSoundClips sounds = game.GetComponent<BubmleUpSoundClips>();
			// Spike plays once while blade and laser loop; Source names the clips bumbleup_spike,
			// bumbleup_blade and bumbleup_laser.
			sounds.spike = Source("Spike", game.transform, false);
			sounds.blade = Source("Blade", game.transform, true);
			sounds.laser = Source("Laser", game.transform, true);

			BumbleUpPlayer player = Player();

			Camera camera = GameSceneCommon.Camera;
			// Placed 3 units up and 10 back; the follow component then targets the player's
			// transform.
			camera.transform.position = new Vector3(0f, 3f, -10f);
			BumbleUpCamera follow = camera.gameObject.AddComponent<BumbleUpCamera>();
			follow.mainCamera = camera;
			follow.target = player.transform;

			Canvas canvas = Make.Canvas("BumbleUpCanvas");
			UIManager ui = canvas.gameObject.AddComponent<UIManager>();
			ui.tutorial = Make.Rect("Tutorial", canvas.transform).gameObject;
			ui.tutorialLeft = Make.Image("TutorialLeft", ui.tutorial.transform).gameObject;
			ui.tutorialRight = Make.Image("TutorialRight", ui.tutorial.transform).gameObject;
			// The hints are switched off one by one as well, so turning the tutorial on shows
			// neither of them until one is enabled.
			ui.tutorialLeft.SetActive(false);
			ui.tutorialRight.SetActive(false);
			ui.tutorial.SetActive(false);

			// The platform pool preloads with a count of 12 from one template; the obstacle pool
			// uses 2 with three templates, spiral, random rotation and zig-zag, in that order.
			BumbleUpObjectPool platformPool = Pool("PlatformPool", 12, Platform());
			BumbleUpObjectPool obstaclePool = Pool("ObstaclePool", 2, Obstacle("Spiral", ObstacleType.SPIRAL), Obstacle("RandomRotation", ObstacleType.RANDOM_ROTATION), ZigZag());

			BumbleUpPlatformManager platforms = Make.Object<BumbleUpPlatformManager>("BumbleUpPlatformManager");
			platforms.platformPool = platformPool;
			BumbleUpObstacleManager obstacles = Make.Object<BumbleUpObstacleManager>("BumbleUpObstacleManager");
			obstacles.pool = obstaclePool;
		}

		/// <summary>
		/// Each character item gets its BumbleUpItemInfo once (the default is a character, the others
		/// are textures).
		/// </summary>
		static void Characters()
		{
			// The items come from the inventory built once at boot, so when the scene is built
			// again they may already carry a BumbleUpItemInfo; the check skips those instead of
			// adding a second one.
			foreach (ItemInfo item in Example.Characters.Items(GameMode.BUMBLE_UP))
			{
				if (item.item.GetComponent<BumbleUpItemInfo>() == null)
				{
					BumbleUpItemInfo info = item.item.AddComponent<BumbleUpItemInfo>();
					GameObject mesh = Make.Object("Mesh", item.item.transform, typeof(MeshFilter), typeof(MeshRenderer));
					info.meshFilter = mesh.GetComponent<MeshFilter>();
					info.meshRenderer = mesh.GetComponent<MeshRenderer>();
					// Material and texture are named after the item's store id, for example <mode
					// name>_char3 and <mode name>_char3_texture.
					info.meshRenderer.sharedMaterial = Make.Material(item.storeId);
					info.texture = new Texture { name = item.storeId + "_texture" };
					// Only item 0, the default, counts as a character; the rest are textures.
					info.isCharacter = item.index == 0;
					info.particleColor = Color.white;
				}
			}
		}

		static AudioSource Source(string name, Transform parent, bool loop)
		{
			AudioSource source = Make.Object<AudioSource>(name, parent);
			// The clip name is the object name in lower case after bumbleup_: Blade gives
			// bumbleup_blade.
			source.clip = Make.Clip("bumbleup_" + name.ToLowerInvariant());
			source.loop = loop;
			return source;
		}

		/// <summary>
		/// A kinematic body on the player layer, standing on the first platform; its character
		/// plays the hop and carries the tutorial's animation event.
		/// </summary>
		static BumbleUpPlayer Player()
		{
			// A pending root, so the player wakes with the rest of the scene; it starts half a
			// unit above the origin.
			BumbleUpPlayer player = Make.Object("Player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(BumbleUpPlayer)).GetComponent<BumbleUpPlayer>();
			player.gameObject.layer = BumbleUpLayers.PLAYER;
			player.transform.position = new Vector3(0f, 0.5f, 0f);
			Rigidbody body = player.GetComponent<Rigidbody>();
			// Kinematic and gravity-free, so physics never moves it; with the trigger box it only
			// reports overlaps.
			body.isKinematic = true;
			body.useGravity = false;
			BoxCollider box = player.GetComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(0.6f, 0.6f, 0.6f);
			player.animator = Make.Object("Character", player.transform, typeof(MeshRenderer), typeof(Animator), typeof(BumbleUpAnimationEvents)).GetComponent<Animator>();
			player.shield = Make.Object("Shield", player.transform, typeof(MeshRenderer));
			player.shield.SetActive(false);
			BumbleUpRubyText text = Make.Object<BumbleUpRubyText>("RubyText", player.transform);
			// The ruby text sits 1 unit above the player and starts hidden, holding a +1 sprite
			// and a ruby renderer.
			text.transform.localPosition = new Vector3(0f, 1f, 0f);
			text.text = Make.Object<SpriteRenderer>("Plus1", text.transform);
			text.text.sprite = Make.Sprite("plus_1");
			text.ruby = Make.Object("Ruby", text.transform, typeof(SpriteRenderer));
			text.gameObject.SetActive(false);
			player.rubyText = text;
			return player;
		}

		static BumbleUpObjectPool Pool(string name, int count, params GameObject[] prefabs)
		{
			BumbleUpObjectPool pool = Make.Object<BumbleUpObjectPool>(name);
			pool.noOfPreloadObjects = count;
			pool.dontDisable = true;
			pool.prefabs = prefabs;
			pool.parent = pool.transform;
			return pool;
		}

		/// <summary>
		/// A stair step Width wide with its items off: pickups on their layers, the blade sweeping
		/// across, the laser over the whole width and a spike in the middle lane.
		/// </summary>
		static GameObject Platform()
		{
			// A template under the inactive Prefabs holder, so none of its components run.
			BumbleUpPlatform platform = Make.Prefab("Platform", typeof(BumbleUpPlatform)).GetComponent<BumbleUpPlatform>();
			Transform t = platform.transform;
			GameObject stair = Make.Object("Stair", t, typeof(MeshFilter), typeof(MeshRenderer));
			stair.layer = BumbleUpLayers.PLATFORM;
			// Scaled to Width by 0.2 by 1 on the platform layer; the stair's mesh filter is given
			// to the platform.
			stair.transform.localScale = new Vector3(Width, 0.2f, 1f);
			platform.platformMeshFilter = stair.GetComponent<MeshFilter>();

			platform.rubyObject = Pickup("Ruby", t, BumbleUpLayers.RUBY);
			platform.shieldObject = Pickup("Shield", t, BumbleUpLayers.SHIELD);
			platform.powerObject = Pickup("Power", t, BumbleUpLayers.POWER);

			BumbleUpBlade blade = Make.Object<BumbleUpBlade>("Blade", t);
			// BladeMove is the moving hazard box, half a unit up; the rotating mesh is its child,
			// so it rides along.
			blade.bladeMoveTransform = Hazard("BladeMove", blade.transform, new Vector3(0.8f, 0.8f, 0.3f)).transform;
			blade.bladeMoveTransform.localPosition = new Vector3(0f, 0.5f, 0f);
			blade.bladeRotateTransform = Make.Object("BladeMesh", blade.bladeMoveTransform, typeof(MeshRenderer)).transform;
			platform.bladeObject = blade.gameObject;

			BumbleUpLaser laser = Make.Object<BumbleUpLaser>("Laser", t);
			GameObject beam = Hazard("Beam", laser.transform, new Vector3(Width, 0.2f, 0.2f));
			beam.transform.localPosition = new Vector3(0f, 0.5f, 0f);
			laser.laserCollider = beam.GetComponent<BoxCollider>();
			laser.laserMeshRenderer = beam.AddComponent<MeshRenderer>();
			laser.laserMeshRenderer.sharedMaterial = Blank;
			platform.laserObject = laser.gameObject;

			GameObject spike = Hazard("Spike", t, new Vector3(0.8f, 0.5f, 0.8f));
			// Raised by half its 0.5 box height, so the box spans 0 to 0.5 above the platform's
			// origin.
			spike.transform.localPosition = new Vector3(0f, 0.25f, 0f);
			spike.AddComponent<Animator>();
			spike.AddComponent<BumbleUpAnimationEvents>();
			platform.spikeObject = spike;

			// All six items are switched off only after wiring, so each field still points to its
			// object.
			foreach (GameObject item in new[] { platform.rubyObject, platform.shieldObject, platform.powerObject, platform.bladeObject, platform.laserObject, platform.spikeObject })
			{
				item.SetActive(false);
			}
			return platform.gameObject;
		}

		/// <summary>
		/// A turning pickup on the platform's surface.
		/// </summary>
		static GameObject Pickup(string name, Transform parent, int layer)
		{
			// A 0.6 trigger cube on the given layer; the Mesh child is the transform
			// BumbleUpRotationY turns.
			GameObject pickup = Make.Object(name, parent, typeof(BoxCollider), typeof(BumbleUpRotationY));
			pickup.layer = layer;
			BoxCollider box = pickup.GetComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(0.6f, 0.6f, 0.6f);
			pickup.GetComponent<BumbleUpRotationY>()._transform = Make.Object("Mesh", pickup.transform, typeof(MeshRenderer)).transform;
			return pickup;
		}

		static GameObject Hazard(string name, Transform parent, Vector3 size)
		{
			// Every hazard box is a trigger on the PLATFORMOBSTACLE layer, sized by the caller.
			GameObject hazard = Make.Object(name, parent, typeof(BoxCollider));
			hazard.layer = BumbleUpLayers.PLATFORMOBSTACLE;
			BoxCollider box = hazard.GetComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = size;
			return hazard;
		}

		/// <summary>
		/// A block hopping down the climb one platform a hop.
		/// </summary>
		static GameObject Obstacle(string name, ObstacleType type)
		{
			BumbleUpObstacle obstacle = Make.Prefab(name, typeof(BumbleUpObstacle)).GetComponent<BumbleUpObstacle>();
			obstacle.type = type;
			// Moves one platform a step with a 0.6 second jump; the block mesh is raised half a
			// unit.
			obstacle.step = 1;
			obstacle.jumpDuration = 0.6f;
			obstacle.mesh = Block("Mesh", obstacle.transform).transform;
			obstacle.mesh.localPosition = new Vector3(0f, 0.5f, 0f);
			return obstacle.gameObject;
		}

		/// <summary>
		/// Two blocks a platform apart joined by a line, leapfrogging down the climb.
		/// </summary>
		static GameObject ZigZag()
		{
			BumbleUpObstacle obstacle = Make.Prefab("ZigZag", typeof(BumbleUpObstacle), typeof(LineRenderer), typeof(BumbleUpDumbleLineDraw)).GetComponent<BumbleUpObstacle>();
			obstacle.type = ObstacleType.ZIG_ZAG;
			obstacle.step = 1;
			obstacle.jumpDuration = 0.4f;
			obstacle.ob1 = Block("End1", obstacle.transform).transform;
			obstacle.ob2 = Block("End2", obstacle.transform).transform;
			// The ends start 2 apart across, with End2 one unit lower and one back; mesh points at
			// End1, and the line joins both ends.
			obstacle.initObPos1 = new Vector3(-1f, 0.5f, 0f);
			obstacle.initObPos2 = new Vector3(1f, -0.5f, -1f);
			obstacle.mesh = obstacle.ob1;
			BumbleUpDumbleLineDraw line = obstacle.GetComponent<BumbleUpDumbleLineDraw>();
			line.lineRenderer = obstacle.GetComponent<LineRenderer>();
			line.transform1 = obstacle.ob1;
			line.transform2 = obstacle.ob2;
			return obstacle.gameObject;
		}

		static GameObject Block(string name, Transform parent)
		{
			GameObject block = Make.Object(name, parent, typeof(BoxCollider), typeof(MeshRenderer));
			// A 0.8 trigger cube on the obstacle layer, shared by every obstacle block.
			block.layer = BumbleUpLayers.OBSTACLE;
			block.GetComponent<BoxCollider>().isTrigger = true;
			block.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
			return block;
		}
	}
}
