using Stairway;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The Stairway scene: the ball, the camera rig with its fall marker and destroy plane, the
	/// stair manager with five stair box prefabs, the level manager with its levels, and the
	/// game's singletons. A stair is a square tile L wide with three lanes across it; a box runs
	/// its stairs along its local -x, each stair H lower, and its first (base) stair is the corner.
	/// </summary>
	public static class StairwayScene
	{
		public const float L = 2f, H = 0.25f, R = 0.125f;
		static readonly float[] lanes = { -0.65f, 0f, 0.65f };

		[SceneBuilder(Scenes.Stairway)]
		public static void Build()
		{
			// The scene belongs to the Stairway mode; started on its own it selects that mode.
			GameSceneCommon.Build(GameMode.STAIRWAY);
			ItemInfo[] items = Characters.Items(GameMode.STAIRWAY);
			for (int i = 0; i < items.Length; i++)
			{
				Item(items[i].item, i >= 5);
			}
			Make.Object("LayerMatrix", null, typeof(StairwaySetLayerMatrix));
			Make.Object("Managers", null, typeof(StairwayManage), typeof(StairwayShieldInfo), typeof(StairwaySlowdownInfo), typeof(StairwayGamePlay));
			StairwaySoundClips clips = Make.Object<StairwaySoundClips>("SoundClips");
			clips.score = Make.Clip("score");
			clips.shieldActive = Make.Clip("shield_active");
			clips.shieldDeactive = Make.Clip("shield_deactive");
			clips.slowdownActive = Make.Clip("slowdown_active");
			clips.spike = Make.Clip("spike");
			StairwayEffectManager effects = Make.Object<StairwayEffectManager>("EffectManager");
			effects.shieldDestroyEffect = Make.Object<ParticleSystem>("ShieldDestroyEffect", effects.transform);

			StairwayCameraFollow rig = Make.Object<StairwayCameraFollow>("CameraRig");
			rig.mainCamera = Make.Object<Camera>("Camera", rig.transform);
			rig.mainCamera.orthographic = true;
			rig.mainCamera.orthographicSize = 7f;
			rig.mainCamera.transform.localPosition = new Vector3(6f, 8.5f, -6f);
			rig.mainCamera.transform.rotation = Quaternion.Euler(45f, -45f, 0f);
			Transform checkFalling = Make.Object("CheckFalling", rig.transform).transform;
			checkFalling.localPosition = new Vector3(0f, -8f, 0f);
			GameObject destroy = Make.Box("DestroyCollider", rig.transform, StairwayLayers.DESTROY_COLLIDER, new Vector3(0f, -5f, 0f), new Vector3(80f, 1f, 80f), true);
			destroy.AddComponent<StairwayDestroyCollider>();

			Ball(checkFalling);

			GameObject[] prefabs = { Prefab("StairBox3", 3), Prefab("StairBox4", 4), Prefab("StairBox5", 5), Prefab("StairBoxJumpGap", 5, 2, 3), Prefab("StairBoxJumpSpike", 4, 1) };
			StairwayStairManager stairs = Make.Object<StairwayStairManager>("StairManager");
			stairs.stairBoxPrefabs = prefabs;
			stairs.stairLength = L;
			stairs.stairHeight = H;
			stairs.noOfActiveStairs = 4;
			stairs.noOfPreloadStairs = 1;

			StairwayLevelManager levels = Make.Object<StairwayLevelManager>("LevelManager");
			levels.levelStairBoxPrefabs = prefabs;
			levels.levelCompletePrefab = Prefab("LevelComplete", 3);
			StairwayLevelCompleteCollider goal = Make.Box("Goal", levels.levelCompletePrefab.GetComponent<StairwayStairBox>().stairs[2].transform, StairwayLayers.LEVEL_COMPLETE_COLLIDER, Vector3.zero, new Vector3(L, 1f, L), true)
				.AddComponent<StairwayLevelCompleteCollider>();
			goal.levelCompleteParticle01 = Make.Object<ParticleSystem>("Particle01", goal.transform);
			goal.levelCompleteParticle02 = Make.Object<ParticleSystem>("Particle02", goal.transform);
			levels.stairwayEasyLevels = Levels(levels.transform, 0);
			levels.stairwayMediumLevels = Levels(levels.transform, 1);
			levels.stairwayHardLevels = Levels(levels.transform, 2);
		}

		/// <summary>
		/// A Stairway character: a ball (or character) mesh, material, trail and destroy effect;
		/// the inventory lives across scenes, so an item is dressed once.
		/// </summary>
		static void Item(GameObject item, bool isCharacter)
		{
			if (item.GetComponent<StairwayItemInfo>() != null)
			{
				return;
			}
			string name = item.transform.parent.name;
			StairwayItemInfo info = item.AddComponent<StairwayItemInfo>();
			info.bodyMesh = new Mesh { name = name + "_mesh" };
			info.bodyMaterial = Make.Material(name + "_material");
			info.ballEffect = Make.Object(name + "_trail", item.transform, typeof(TrailRenderer));
			info.destroyEffect = Make.Object(name + "_destroy", item.transform, typeof(ParticleSystem));
			info.isCharacter = isCharacter;
		}

		static void Ball(Transform checkFalling)
		{
			StairwayBall ball = Make.Object<StairwayBall>("Ball");
			ball.gameObject.layer = StairwayLayers.BALL;
			ball.transform.position = new Vector3(0f, R, 0f);
			ball._transform = ball.transform;
			ball.rb = ball.gameObject.AddComponent<Rigidbody>();
			ball.rb.useGravity = false;
			ball.meshHolderTransform = Make.Object("MeshHolder", ball.transform).transform;
			GameObject mesh = Make.Object("Mesh", ball.meshHolderTransform, typeof(MeshFilter), typeof(MeshRenderer), typeof(SphereCollider));
			mesh.layer = StairwayLayers.BALL;
			mesh.transform.localScale = PV.V_P25_P25_P25;
			ball.meshFilter = mesh.GetComponent<MeshFilter>();
			ball.meshRenderer = mesh.GetComponent<MeshRenderer>();
			ball.sphereCollider = mesh.GetComponent<SphereCollider>();
			ball.shieldObject = Make.Object("Shield", ball.transform);
			ball.checkFalling = checkFalling;
			ball.layerMask = 1 << StairwayLayers.STAIR_COLLIDER;
			ball.gameObject.AddComponent<StairwayContact>().ball = ball;
		}

		/// <summary>
		/// An inactive stair box prefab of count stairs; stair jumpAt carries jump pads that land
		/// two stairs on, and stair gapAt is a gap.
		/// </summary>
		static GameObject Prefab(string name, int count, int jumpAt = -1, int gapAt = -1)
		{
			GameObject root = new GameObject(name);
			root.SetActive(false);
			StairwayStairBox box = root.AddComponent<StairwayStairBox>();
			box.center = Make.Object("Center", root.transform);
			box.center.transform.localPosition = new Vector3(-(count - 1) * L / 2f, -(count - 1) * H / 2f, 0f);
			box.stairs = new StairwayStair[count];
			for (int i = 0; i < count; i++)
			{
				box.stairs[i] = Stair(box, i, i == jumpAt, i == gapAt, i == count - 1, jumpAt > 0 && (i == jumpAt - 1 || i == jumpAt + 2));
			}

			// The railing stands across the far edge of the next box's corner stair; the stair manager
			// attaches it to that box, which the prefab cannot know, once the box is laid.
			GameObject railing = Make.Box("Railing", root.transform, StairwayLayers.RAILING_COLLIDER, new Vector3(-count * L - L / 2f, -count * H + 0.5f, 0f), new Vector3(0.4f, 1f, L), false);
			box.railing = railing.AddComponent<StairwayRailingCollider>();
			box.railing.stairBox = box;
			box.railing.railingHolder = Make.Object("Holder", railing.transform).transform;
			box.railing.meshRenderer = Make.Object<MeshRenderer>("Mesh", box.railing.railingHolder);
			box.railing.matWithAlpha = Make.Material("railing_alpha");
			box.railing.matWithNoAlpha = Make.Material("railing");
			return root;
		}

		/// <summary>
		/// A stair on layer 8; the base stair holds the tutorial mark, the others spikes and
		/// rubies, or jump pads; the last one also holds the shield and slowdown pick-ups. The stairs
		/// before a jump stair and where its pads land stay bare, so every pad's lane can be run.
		/// </summary>
		static StairwayStair Stair(StairwayStairBox box, int index, bool isJump, bool isGap, bool isLast, bool isBare)
		{
			GameObject go = Make.Object("Stair" + index, box.transform);
			go.transform.localPosition = new Vector3(-index * L, -index * H, 0f);
			StairwayStair stair = go.AddComponent<StairwayStair>();
			stair.stairBox = box;
			stair.isBaseStair = index == 0;
			stair.meshRenderer = Make.Object<MeshRenderer>("Mesh", go.transform);
			stair.matWithAlpha = Make.Material("stair_alpha");
			stair.matWithNoAlpha = Make.Material("stair");
			if (isGap)
			{
				Make.Box("Gap", go.transform, StairwayLayers.GAP_COLLIDER, Vector3.zero, new Vector3(L, 1f, L), true);
				return stair;
			}

			go.layer = StairwayLayers.STAIR_COLLIDER;
			foreach (bool trigger in new[] { false, true })
			{
				BoxCollider collider = go.AddComponent<BoxCollider>();
				collider.center = new Vector3(0f, -0.5f, 0f);
				collider.size = new Vector3(L, 1f, L);
				collider.isTrigger = trigger;
			}
			StairwayStairCollider direction = go.AddComponent<StairwayStairCollider>();
			direction.stairBox = box;
			direction.stair = stair;
			direction.CURRENT_DIRECTION = StairwayStairCollider.DIRECTIONS.FORWARD;

			if (stair.isBaseStair)
			{
				Make.Box("Tutorial", go.transform, StairwayLayers.TUTORIAL_COLLIDER, new Vector3(0f, R, 0f), new Vector3(0.3f, 0.5f, 0.3f), true);
				return stair;
			}
			if (isJump)
			{
				stair.jump = Make.Object<StairwayJump>("Jump", go.transform);
				stair.jump.jumps = new GameObject[3];
				for (int c = 0; c < 3; c++)
				{
					stair.jump.jumps[c] = Pad(stair.jump.transform, c);
				}
				return stair;
			}
			if (isBare)
			{
				return stair;
			}

			stair.obstacles = Make.Object<StairwayObstacles>("Obstacles", go.transform);
			stair.obstacles.stair = stair;
			stair.obstacles.obstacles = new GameObject[3];
			stair.obstacles.colliders = new GameObject[3];
			stair.ruby = Make.Object<StairwayRuby>("Ruby", go.transform);
			stair.ruby.rubies = new GameObject[3];
			if (isLast)
			{
				stair.shield = Make.Object<StairwayShield>("Shield", go.transform);
				stair.shield.shields = new GameObject[3];
				stair.slowdown = stair.shield.slowDown = Make.Object<StairwaySlowdown>("Slowdown", go.transform);
				stair.slowdown.slowdowns = new GameObject[3];
			}
			for (int c = 0; c < 3; c++)
			{
				// A spike is its own collider: shown and hidden with it.
				Vector3 lane = new Vector3(0f, 0.3f, lanes[c]);
				GameObject spike = Make.Box("Spike" + c, stair.obstacles.transform, StairwayLayers.SPIKE_COLLIDER, lane, new Vector3(0.4f, 0.5f, 0.4f), true);
				spike.AddComponent<StairwaySpikeCollider>().stairbox = box;
				spike.SetActive(false);
				stair.obstacles.obstacles[c] = stair.obstacles.colliders[c] = spike;
				stair.ruby.rubies[c] = Pickup<StairwayRubyCollider>("Ruby" + c, stair.ruby.transform, StairwayLayers.RUBY_COLLIDER, lane);
				if (isLast)
				{
					stair.shield.shields[c] = Pickup<StairwayShieldCollider>("Shield" + c, stair.shield.transform, StairwayLayers.SHIELD_COLLIDER, lane);
					stair.slowdown.slowdowns[c] = Pickup<StairwayShieldCollider>("Slowdown" + c, stair.slowdown.transform, StairwayLayers.SLOWDOWN_COLLIDER, lane);
				}
			}
			return stair;
		}

		/// <summary>
		/// A pick-up trigger in a lane; its mesh sits under a holder the fade moves and grows.
		/// </summary>
		static GameObject Pickup<T>(string name, Transform parent, int layer, Vector3 lane) where T : Component
		{
			GameObject go = Make.Box(name, parent, layer, lane, new Vector3(0.4f, 0.5f, 0.4f), true);
			go.SetActive(false);
			MeshRenderer renderer = Make.Object<MeshRenderer>("Mesh", Make.Object("Holder", go.transform).transform);
			T pickup = go.AddComponent<T>();
			Make.Set(pickup, "meshRenderer", renderer);
			Make.Set(pickup, "fadeMaterial", Make.Material(name + "_fade"));
			renderer.material = Make.Material(name);
			return go;
		}

		static GameObject Pad(Transform parent, int c)
		{
			GameObject go = Make.Box("Pad" + c, parent, StairwayLayers.JUMP_COLLIDER, new Vector3(0f, 0.1f, lanes[c]), new Vector3(0.4f, 0.3f, 0.4f), true);
			go.SetActive(false);
			StairwayJumpCollider pad = go.AddComponent<StairwayJumpCollider>();
			pad.jumpPointTransform = Make.Object("JumpPoint", go.transform).transform;
			pad.jumpPointTransform.localPosition = new Vector3(0f, R - 0.1f, 0f);
			pad.landPointTransform = Make.Object("LandPoint", go.transform).transform;
			pad.landPointTransform.localPosition = new Vector3(-2f * L, R - 0.1f - 2f * H, 0f);
			pad.meshParentTransform = Make.Object("MeshParent", go.transform).transform;
			pad.meshRenderer = Make.Object<MeshRenderer>("Mesh", pad.meshParentTransform);
			pad.meshTransform = pad.meshRenderer.transform;
			pad.matWithAlpha = Make.Material("pad_alpha");
			pad.matWithNoAlpha = Make.Material("pad");
			return go;
		}

		/// <summary>
		/// Twelve levels of each type; level n has 2 + n/2 boxes, spikes on both side lanes of
		/// every other stair and a ruby in the middle of the rest, and a jump box every fourth box.
		/// </summary>
		static StairwayLevel[] Levels(Transform parent, int type)
		{
			StairwayLevel[] levels = new StairwayLevel[12];
			for (int n = 0; n < 12; n++)
			{
				levels[n] = Make.Object<StairwayLevel>("Level" + type + "_" + n, parent);
				levels[n].stairBoxInfos = new StairwayLevel.StairBoxInfo[2 + (n + 1) / 2];
				for (int b = 0; b < levels[n].stairBoxInfos.Length; b++)
				{
					StairwayLevel.StairBoxInfo box = new StairwayLevel.StairBoxInfo();
					box.stairBoxPrefab = (StairwayLevel.STAIR_BOX_PREFAB)(b % 4 == 3 ? 3 : (b + type) % 3);
					box.stairInfos = new StairwayLevel.StairInfo[box.stairBoxPrefab == StairwayLevel.STAIR_BOX_PREFAB.stairBoxJumpGap ? 5 : 3 + (int)box.stairBoxPrefab];
					for (int s = 0; s < box.stairInfos.Length; s++)
					{
						box.stairInfos[s] = new StairwayLevel.StairInfo();
						box.stairInfos[s].spikeInfo = s % 2 == 1 ? StairwayLevel.SPIKE_INFO.LeftRight : StairwayLevel.SPIKE_INFO.None;
						box.stairInfos[s].rubyInfo = s % 2 == 0 ? StairwayLevel.RUBY_INFO.Middle : StairwayLevel.RUBY_INFO.None;
						box.stairInfos[s].jumpInfo = StairwayLevel.JUMP_INFO.Middle;
					}
					levels[n].stairBoxInfos[b] = box;
				}
			}
			return levels;
		}
	}

	/// <summary>
	/// Stands in for the physics engine's contact response, which the physics stand-in leaves
	/// out: the ball rests on the stair under it instead of sinking through. When play starts the
	/// skin resizes the ball's collider, and the engine then reports its contacts anew.
	/// </summary>
	public class StairwayContact : MonoBehaviour
	{
		public StairwayBall ball;
		int stepsToRefresh;

		void OnEnable()
		{
			GameEvents.OnGamePlay += Refresh;
		}

		void OnDisable()
		{
			GameEvents.OnGamePlay -= Refresh;
		}

		void Refresh()
		{
			ball.sphereCollider.enabled = false;
			stepsToRefresh = 2;
		}

		/// <summary>
		/// The collider stays off for one physics step, so its contacts end and begin again.
		/// </summary>
		void FixedUpdate()
		{
			if (stepsToRefresh > 0 && --stepsToRefresh == 0)
			{
				ball.sphereCollider.enabled = true;
			}
			if (!ball.sphereCollider.enabled)
			{
				return;
			}
			Vector3 p = ball._transform.position;
			RaycastHit hit;
			if (Physics.Raycast(p + Vector3.up, PV.DOWN, out hit, 1f + StairwayScene.R, 1 << StairwayLayers.STAIR_COLLIDER) && p.y - StairwayScene.R < hit.point.y)
			{
				ball._transform.position = new Vector3(p.x, hit.point.y + StairwayScene.R, p.z);
			}
		}
	}
}
