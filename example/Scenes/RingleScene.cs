using Ringle;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The Ringle scene: three pillars of ring slices half a unit apart, three balls (the second and
	/// third wait inactive), the camera rig carrying the faller, the three recyclers and the drop
	/// points, the ruby and boost pickups, the tutorial trigger and hand, and a level's finish
	/// platform. World x of the pillars: -2, 0.4, 2.3; the balls fly at z -2, which only a slid-out
	/// slice reaches.
	/// </summary>
	public static class RingleScene
	{
		public const int SlicesPerPillar = 48;
		public const float LowestSliceY = -10f;
		public const float SliceToSliceDistance = 0.5f;
		public static readonly float[] PillarX = { -2f, 0.4f, 2.3f };
		static readonly float[] PillarWidth = { 1.8f, 1.6f, 1.6f };

		[SceneBuilder(Scenes.Ringle)]
		public static void Build()
		{
			// The scene belongs to the Ringle mode (loading it directly picks that mode).
			GameSceneCommon.Build(GameMode.RINGLE);

			GameObject managers = Make.Object("RingleManagers", null, typeof(RingleSetLayerMatrix), typeof(RingleThemeManager), typeof(RingleSliceManager),
				typeof(RingleGameManager), typeof(RingleLevelManger), typeof(RingleDifficulty), typeof(RingleSoundClips), typeof(RinglePowerupManager),
				typeof(RinglePillerManager), typeof(RingleSliceRecyclerManager));
			const int themes = 3;
			managers.GetComponent<RingleThemeManager>().numberOfThemes = themes;
			RingleSliceManager sliceManager = managers.GetComponent<RingleSliceManager>();
			sliceManager.sliceMeshes = new Mesh[themes];
			sliceManager.sliceMeshesLighter = new Mesh[themes];
			for (int i = 0; i < themes; i++)
			{
				sliceManager.sliceMeshes[i] = new Mesh { name = "slice_" + i };
				sliceManager.sliceMeshesLighter[i] = new Mesh { name = "slice_light_" + i };
			}
			RingleSoundClips clips = managers.GetComponent<RingleSoundClips>();
			clips.sound_GameOver = Make.Clip("ringle_game_over");
			clips.sound_jump = Make.Clip("ringle_jump");
			clips.sound_clone = Make.Clip("ringle_clone");
			clips.sound_power = Make.Clip("ringle_power");

			RinglePiller[] pillers = new RinglePiller[3];
			for (int p = 0; p < 3; p++)
			{
				pillers[p] = Piller(p);
			}
			RinglePillerManager pillerManager = managers.GetComponent<RinglePillerManager>();
			pillerManager.leftPiller = pillers[0];
			pillerManager.midPiller = pillers[1];
			pillerManager.rightPiller = pillers[2];

			Players();

			// Camera rig: camComponents follows the highest ball; the camera comes down from 6 to 4
			// above it when play starts.
			Transform camComponents = Make.Object("CameraComponents").transform;
			camComponents.position = new Vector3(0.25f, 4f, 0f);
			RingleCameraFollow follow = camComponents.gameObject.AddComponent<RingleCameraFollow>();
			follow.camComponents = camComponents;
			follow.camHolder = Make.Object("CamHolder", camComponents).transform;
			follow.camHolder.localPosition = new Vector3(0f, 6f, 0f);
			Camera cam = Make.Object<Camera>("RingleCamera", follow.camHolder);
			cam.orthographic = true;
			cam.orthographicSize = 8f;
			cam.transform.localPosition = new Vector3(0f, 0f, -10f);
			follow.cam = cam;
			follow.cameraDown = Make.Object("CameraDown", camComponents).transform;
			follow.cameraDown.localPosition = new Vector3(0f, -2f, 0f);
			Transform cameraUp = Make.Object("CameraUp", camComponents).transform;
			cameraUp.localPosition = new Vector3(0f, 12f, 0f);

			Trigger(Make.Object("Faller", camComponents, typeof(RingleFaller)), RingleLayers.FALLER, new Vector3(0f, -8f, 0f), 9f);
			RingleSliceRecyclerManager recyclerManager = managers.GetComponent<RingleSliceRecyclerManager>();
			recyclerManager.ringleSliceRecycler = new RingleSliceRecycler[3];
			for (int p = 0; p < 3; p++)
			{
				RingleSliceRecycler recycler = Make.Object<RingleSliceRecycler>("Recycler" + p, camComponents);
				recycler.piller = pillers[p];
				Trigger(recycler.gameObject, RingleLayers.RECYCLER, new Vector3(PillarX[p] - 0.25f, -11f, 0f), PillarWidth[p]);
				recyclerManager.ringleSliceRecycler[p] = recycler;
			}

			Transform level = Make.Object("Level").transform;
			GameObject finish = Make.Object("FinishLevelPlatform", level, typeof(BoxCollider));
			finish.layer = RingleLayers.FINISH_LEVEL_PlATFORM;
			finish.GetComponent<BoxCollider>().size = new Vector3(7f, 0.5f, 6f);
			finish.SetActive(false);
			recyclerManager.FinishLevelPlatform = finish;

			RingleHeightCalculator height = Make.Object<RingleHeightCalculator>("HeightCalculator");
			height._transform = camComponents;
			height.FinishLevelPlatform = finish;

			RingleInputManager input = Make.Object<RingleInputManager>("InputManager");
			input.cam = cam;
			input.layer = 1 << RingleLayers.SLICE;
			input.taptap = Make.Object("TapTap", input.transform);

			RingleRubyManager rubies = Make.Object<RingleRubyManager>("RubyManager");
			rubies.cameraUp = cameraUp;
			RingleRuby ruby = Pickup<RingleRuby>("Ruby", rubies.transform, RingleLayers.RUBY);
			ruby.maskSlice = 1 << RingleLayers.SLICE;
			ruby.maskRecycler = 1 << RingleLayers.RECYCLER;
			rubies.ruby = ruby.gameObject;
			rubies.rubyParticle = Make.Object("RubyParticle", rubies.transform, typeof(ParticleSystem));

			RingleBoostManager boosts = Make.Object<RingleBoostManager>("BoostManager");
			boosts.camUp = cameraUp;
			RingleBoost boost = Pickup<RingleBoost>("Boost", boosts.transform, RingleLayers.BOOST);
			boost.maskSlice = 1 << RingleLayers.SLICE;
			boost.maskRecycler = 1 << RingleLayers.RECYCLER;
			boosts.boost = boost.gameObject;
			boosts.boostParticle = Make.Object("BoostParticle", boosts.transform, typeof(ParticleSystem));

			// The tutorial's body receives the trigger of its child collider, which it switches off.
			RingleTutorial tutorial = Make.Object("Tutorial", null, typeof(RingleTutorial), typeof(Rigidbody)).GetComponent<RingleTutorial>();
			tutorial.GetComponent<Rigidbody>().isKinematic = true;
			tutorial.cam = cam;
			tutorial.layer = 1 << RingleLayers.SLICE;
			tutorial.tutorialCollider = Make.Object("TutorialCollider", tutorial.transform, typeof(BoxCollider));
			tutorial.tutorialCollider.layer = RingleLayers.TUTORIAL_COLLIDER;
			tutorial.tutorialCollider.transform.position = new Vector3(0.25f, 6.5f, -1f);
			BoxCollider tutorialBox = tutorial.tutorialCollider.GetComponent<BoxCollider>();
			tutorialBox.isTrigger = true;
			tutorialBox.size = new Vector3(9f, 0.5f, 6f);
			tutorial.hand = Make.Object("Hand", tutorial.transform);
			tutorial.handTransform = tutorial.hand.transform;
			tutorial.hand.SetActive(false);
		}

		/// <summary>
		/// One pillar: SlicesPerPillar slices from LowestSliceY up, each a Slice with Components
		/// (slid along z) holding the MeshHolder and the slice-layer Collider.
		/// </summary>
		static RinglePiller Piller(int p)
		{
			RinglePiller piller = Make.Object<RinglePiller>("Piller" + p);
			piller.totalSlice = SlicesPerPillar;
			piller.sliceToSliceDistance = SliceToSliceDistance;
			piller.lastSliceY = LowestSliceY + (SlicesPerPillar - 1) * SliceToSliceDistance;
			piller.sliceScripts = new RingleSlice[SlicesPerPillar];
			for (int i = 0; i < SlicesPerPillar; i++)
			{
				RingleSlice slice = Make.Object<RingleSlice>("Slice" + i, piller.transform);
				slice.transform.localPosition = new Vector3(PillarX[p], LowestSliceY + i * SliceToSliceDistance, 0f);
				slice._transform = slice.transform;
				slice.slicePosition = (SlicePosition)p;
				slice.components = new GameObject("Components").transform;
				slice.components.SetParent(slice.transform, false);
				GameObject mesh = new GameObject("MeshHolder");
				mesh.transform.SetParent(slice.components, false);
				slice.meshHolderTransform = mesh.transform;
				slice.meshFilter = mesh.AddComponent<MeshFilter>();
				slice.meshRenderer = mesh.AddComponent<MeshRenderer>();
				GameObject collider = new GameObject("Collider");
				collider.layer = RingleLayers.SLICE;
				collider.transform.SetParent(slice.components, false);
				collider.AddComponent<BoxCollider>().size = new Vector3(PillarWidth[p], 0.5f, 1f);
				collider.AddComponent<RingleSliceCollider>().slice = slice;
				piller.sliceScripts[i] = slice;
			}
			return piller;
		}

		/// <summary>
		/// The player manager and three balls at the top left; each ball carries its character and
		/// a player-layer collider. The selected shop item's characters replace the ball's own.
		/// </summary>
		static void Players()
		{
			RinglePlayerManager manager = Make.Object<RinglePlayerManager>("PlayerManager");
			manager.playerScripts = new RinglePlayer[3];
			manager.playerTransforms = new Transform[3];
			manager.playerObjects = new GameObject[3];
			Transform balls = Make.Object("Balls").transform;
			for (int b = 0; b < 3; b++)
			{
				RinglePlayer player = Make.Object<RinglePlayer>("Ball" + (b + 1), balls);
				player.transform.localPosition = new Vector3(-2f, 8f, -2f);
				player._transform = player.transform;
				player.ballNumber = (BallNumber)(b + 1);
				player.ballPosition = BallPosition.Left;
				player.jumpHeight = 6f;
				player.sliceLayerMask = 1 << RingleLayers.SLICE;
				player.finshLevelPlatformLayerMask = 1 << RingleLayers.FINISH_LEVEL_PlATFORM;
				player.character = Character("Character", player.transform);
				GameObject collider = Make.Object("PlayerCollider", player.transform, typeof(SphereCollider), typeof(RinglePlayerCollider));
				collider.layer = RingleLayers.PLAYER_COLLIDER;
				collider.GetComponent<SphereCollider>().radius = 0.3f;
				collider.GetComponent<RinglePlayerCollider>().player = player;
				manager.playerScripts[b] = player;
				manager.playerTransforms[b] = player.transform;
				manager.playerObjects[b] = player.gameObject;
				player.gameObject.SetActive(b == 0);
			}

			// Each Ringle shop item holds the three characters the balls wear.
			ItemInfo[] items = Characters.Items(GameMode.RINGLE);
			for (int i = 0; i < items.Length; i++)
			{
				RingleItemInfo info = items[i].item.GetComponent<RingleItemInfo>() ?? items[i].item.AddComponent<RingleItemInfo>();
				info.firstCharacter = Character("Character" + i + "_1", null).gameObject;
				info.secondCharacter = Character("Character" + i + "_2", null).gameObject;
				info.thirdCharacter = Character("Character" + i + "_3", null).gameObject;
			}
		}

		/// <summary>
		/// A character (a prefab without parent): body, two hands that swing opposite ways, and the
		/// boost particle.
		/// </summary>
		static RinglePlayerParts Character(string name, Transform parent)
		{
			RinglePlayerParts parts = parent == null ? Make.Prefab(name, typeof(RinglePlayerParts)).GetComponent<RinglePlayerParts>() : Make.Object<RinglePlayerParts>(name, parent);
			parts.body = Make.Object<RinglePlayerBody>("Body", parts.transform);
			parts.leftHand = Make.Object<RinglePlayerHand>("LeftHand", parts.transform);
			parts.rightHand = Make.Object<RinglePlayerHand>("RightHand", parts.transform);
			parts.rightHand.raisedAngle = -parts.leftHand.raisedAngle;
			parts.powerupParticle = Make.Object<ParticleSystem>("PowerupParticle", parts.transform);
			return parts;
		}

		/// <summary>
		/// A trigger box across the ball's and the slices' depth, on a kinematic body, at a local
		/// position under the camera rig.
		/// </summary>
		static void Trigger(GameObject go, int layer, Vector3 localPosition, float width)
		{
			go.layer = layer;
			go.transform.localPosition = localPosition;
			go.AddComponent<Rigidbody>().isKinematic = true;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.center = new Vector3(0f, 0f, -1f);
			box.size = new Vector3(width, 0.5f, 6f);
		}

		/// <summary>
		/// A pickup that falls by its body; drag keeps each physics step shorter than its 0.15 probe.
		/// </summary>
		static T Pickup<T>(string name, Transform parent, int layer) where T : Component
		{
			T pickup = Make.Object<T>(name, parent);
			pickup.gameObject.layer = layer;
			pickup.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
			pickup.gameObject.AddComponent<Rigidbody>().drag = 2f;
			return pickup;
		}
	}
}
