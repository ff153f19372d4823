using Qubely;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The Qubely scene: the player on the initial platform, the camera rig, the platform manager
	/// with nine platform set prefabs, the level sets and the level-complete set, and the game's
	/// singletons. A row is six cells W wide along x, 1.5 deep; each set lays its rows 1.5 up and
	/// 1.5 forward, and its cells' tops are at the row's y.
	/// </summary>
	public static class QubelyScene
	{
		public const float W = 2f, Depth = 1.5f;

		/// <summary>
		/// Rows of the endless sets, one letter a cell: C plain, . gap, B boost (two rows on), D
		/// direction, S spike, X bomb, F a falling block dropping onto that cell. Columns 1 and 4 are
		/// plain in every row: the tutorial marks them.
		/// </summary>
		public static readonly string[][] Sets =
		{
			new[] { "CCCCCC", "CCCCCC", "CCCCCC" },
			new[] { "CCCCCC", "CC.CCC", "CCCCCC" },
			new[] { "CCCCCC", "CCCCCC", "CCCCC." },
			new[] { "CCDCCC", "CCCCCC", "CCCCCC" },
			new[] { "CCBCCC", "CCCCCC", "CCCCCC" },
			new[] { "CCCCCC", "SCCCCC", "CCCCCS" },
			new[] { "CCCCCC", "CCXCCC", "CCCCCC" },
			new[] { ".CCCC.", "CCCCCC", "CC..CC" },
			new[] { "CCCCCC", "CCCCCC", "CCFCCC" },
		};

		[SceneBuilder(Scenes.Qubely)]
		public static void Build()
		{
			// The scene belongs to the Qubely mode; started on its own it selects that mode.
			GameSceneCommon.Build(GameMode.QUBELY);
			ItemInfo[] items = Characters.Items(GameMode.QUBELY);
			for (int i = 0; i < items.Length; i++)
			{
				Item(items[i].item, i >= 5);
			}
			Make.Object("LayerMatrix", null, typeof(QubelySetLayerMatrix));
			Make.Object("QubelyManage", null, typeof(QubelyManage));
			QubelySoundClips clips = Make.Object<QubelySoundClips>("SoundClips");
			clips.jumpSound = Make.Clip("jump");
			clips.boostJumpSound = Make.Clip("boost_jump");
			clips.changeMovement = Make.Clip("change_movement");
			clips.fallGameOverSound = Make.Clip("fall_game_over");
			clips.rubyCollectSound = Make.Clip("ruby_collect");
			clips.blast = Make.Clip("blast");
			clips.hitGameOverSound = Make.Clip("hit_game_over");

			QubelyRubyParticleManager particles = Make.Object<QubelyRubyParticleManager>("RubyParticles");
			QubelyRubyParticle burst = Make.Prefab("RubyParticle", typeof(QubelyRubyParticle)).GetComponent<QubelyRubyParticle>();
			burst.particle = Particle("Particle", burst.transform);
			particles.rubyParticlePrefab = burst.gameObject;

			QubelyPlatformManager manager = Make.Object<QubelyPlatformManager>("PlatformManager");
			manager.defaultMaterial = Make.Material("cell");
			QubelyColorBank bank = manager.gameObject.AddComponent<QubelyColorBank>();
			bank.combinations = new[] { new Combination { touchedMaterial = Make.Material("cell_touched"), bestScoreBgColor = Color.cyan } };
			manager.platformSetPrefabs = new GameObject[Sets.Length];
			for (int i = 0; i < Sets.Length; i++)
			{
				manager.platformSetPrefabs[i] = Set("Set" + i, Sets[i]);
			}
			manager.levelCompletePlatformSet = Set("LEVEL_COMPLETE_PLATFORM", new[] { "CCCCCC" });
			manager.easyLevels = Levels(manager.platformSetPrefabs, 0);
			manager.mediumLevels = Levels(manager.platformSetPrefabs, 1);
			manager.hardLevels = Levels(manager.platformSetPrefabs, 2);
			manager.initialPlatform = Platform("InitialPlatform", null, "CCCCCC").gameObject;

			QubelyCameraService rig = Make.Object<QubelyCameraService>("CameraRig");
			rig._transform = rig.transform;
			rig.mainCamera = Make.Object<Camera>("Camera", rig.transform);
			rig.mainCamera.orthographic = true;
			rig.mainCamera.orthographicSize = 8.5f;
			rig.cameraTransform = rig.mainCamera.transform;
			rig.cameraTransform.localPosition = new Vector3(4.252517f, 3.69f, -10f);
			rig.cameraTransform.localRotation = Quaternion.Euler(30f, -20f, 0f);
			rig.shakeAnimator = rig.mainCamera.gameObject.AddComponent<Animator>();

			Player(manager.initialPlatform.transform.position + new Vector3(W / 2f, 0.5f, 0f));

			// The score board: the score, its background and the best score, which a level hides.
			RectTransform board = Make.Rect("ScoreBoard", Make.Canvas("QubelyCanvas").transform, typeof(QubelyScoreDisable));
			board.GetComponent<QubelyScoreDisable>().scoreParent = board;
			Make.Text("Score", board);
			Make.Image("BestScoreBg", board, Color.cyan);
			Make.Text("BestScore", board);
		}

		/// <summary>
		/// A Qubely character: a mesh holder carrying its trail; the inventory lives across scenes,
		/// so an item is dressed once.
		/// </summary>
		static void Item(GameObject item, bool isCharacter)
		{
			if (item.GetComponent<QubelyItemInfo>() != null)
			{
				return;
			}
			QubelyItemInfo info = item.AddComponent<QubelyItemInfo>();
			info.itemMeshHolder = Make.Object(item.transform.parent.name + "_mesh", item.transform, typeof(MeshRenderer), typeof(TrailRenderer));
			info.trailRenderer = info.itemMeshHolder.GetComponent<TrailRenderer>();
			info.trailRenderer.enabled = false;
			info.destroyColor = isCharacter ? new Color(1f, 0.8f, 0f) : Color.cyan;
			info.isCharacter = isCharacter;
		}

		static void Player(Vector3 position)
		{
			QubelyPlayer player = Make.Object<QubelyPlayer>("Player");
			GameObject go = player.gameObject;
			go.layer = QubelyLayers.PLAYER;
			go.transform.position = position;
			player.playerTransform = go.transform;
			player.playerRigidbody = go.AddComponent<Rigidbody>();
			player.playerRigidbody.isKinematic = true;
			player.playerRigidbody.useGravity = false;
			go.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
			player.meshHolderTransform = Make.Object("MeshHolder", go.transform).transform;
			player.holderAnimator = player.meshHolderTransform.gameObject.AddComponent<Animator>();
			player.meshObject = Make.Object("Mesh", player.meshHolderTransform, typeof(MeshRenderer));
			player.trailRenderer = Make.Object<TrailRenderer>("Trail", go.transform);
			player.destroyEffect = Particle("DestroyEffect", go.transform);
			player.BoombBlastEffect = Particle("BlastEffect", go.transform);
			player.bombExplode = Make.Object("BombExplode", go.transform);
			player.bombExplode.SetActive(false);
			player.platformCollisionLayerMask = 1 << QubelyLayers.PLATFORM;
			player.emptyLayerMask = 1 << QubelyLayers.EMPTY;
		}

		/// <summary>
		/// An inactive-held platform set prefab: its rows up the stairs, offset one row past its last.
		/// </summary>
		static GameObject Set(string name, string[] rows)
		{
			QubelyPlatformSet set = Make.Prefab(name, typeof(QubelyPlatformSet)).GetComponent<QubelyPlatformSet>();
			set.platformLenght = rows.Length;
			set.platforms = new QubelyPlatform[rows.Length];
			set.platformObjects = new GameObject[rows.Length];
			set.offset = new Vector3(0f, 1.5f, 1.5f) * rows.Length;
			for (int r = 0; r < rows.Length; r++)
			{
				string rowName = name == "LEVEL_COMPLETE_PLATFORM" ? "LevelComplete" : "Platform" + r;
				set.platforms[r] = Platform(rowName, set.transform, rows[r]);
				set.platforms[r].transform.localPosition = new Vector3(0f, 1.5f * r, 1.5f * r);
				set.platforms[r].platformSet = set;
				set.platformObjects[r] = set.platforms[r].gameObject;
			}
			for (int r = 0; r < rows.Length; r++)
			{
				for (int c = 0; c < 6; c++)
				{
					Special(set, r, c, rows[r][c]);
				}
			}
			if (rows.Length == 1 && name == "LEVEL_COMPLETE_PLATFORM")
			{
				QubelyPlatform platform = set.platforms[0];
				// The player's last hop lands on child 1, after the cell set.
				Make.Object("Goal", platform.transform).transform.localPosition = new Vector3(0f, 0.5f, 0.75f);
				QubelyLevelCompleteSprite sprite = platform.gameObject.AddComponent<QubelyLevelCompleteSprite>();
				sprite.levelCompleteParticle01 = Particle("Particle01", platform.transform);
				sprite.levelCompleteParticle02 = Particle("Particle02", platform.transform);
			}
			return set.gameObject;
		}

		/// <summary>
		/// A row on the platform layer: child 0 holds the cells, each with its collider on the row
		/// and a ruby above it; a gap carries an empty-layer collider instead. The tutorial marks on
		/// columns 1 and 4 stop the slide there: a player tapping at each lands beside the next row's
		/// mark, crosses the row and waits at the other.
		/// </summary>
		static QubelyPlatform Platform(string name, Transform parent, string row)
		{
			QubelyPlatform platform = Make.Object<QubelyPlatform>(name, parent);
			GameObject go = platform.gameObject;
			go.layer = QubelyLayers.PLATFORM;
			platform.cellSet = Make.Object("CellSet", go.transform);
			int count = row.Replace(".", "").Length;
			platform.cells = new GameObject[count];
			platform.cellMeshes = new MeshRenderer[count];
			platform.rubies = new GameObject[count];
			for (int c = 0, i = 0; c < 6; c++)
			{
				Vector3 center = new Vector3(X(c), -0.5f, 0f);
				if (row[c] == '.')
				{
					Make.Box("Empty" + c, go.transform, QubelyLayers.EMPTY, center, new Vector3(W, 1f, Depth), false);
					continue;
				}
				BoxCollider collider = go.AddComponent<BoxCollider>();
				collider.center = center;
				collider.size = new Vector3(W, 1f, Depth);
				GameObject cell = Make.Object(row[c] == 'B' ? "BoostCell" : row[c] == 'D' ? "DirectionCell" : "Cell", platform.cellSet.transform, typeof(MeshRenderer));
				cell.transform.localPosition = new Vector3(X(c), 0f, 0f);
				platform.cells[i] = cell;
				platform.cellMeshes[i] = cell.GetComponent<MeshRenderer>();
				platform.rubies[i] = Make.Box("Ruby", cell.transform, QubelyLayers.RUBY, new Vector3(0f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0.5f), true);
				platform.rubies[i].SetActive(false);
				i++;
			}
			foreach (int c in new[] { 1, 4 })
			{
				Make.Box("TutorialMark", platform.cellSet.transform, QubelyLayers.TUTORIAL_COLLIDER, new Vector3(X(c), 0.5f, 0f), new Vector3(0.1f, 0.5f, 0.2f), true);
			}
			return platform;
		}

		/// <summary>
		/// The special cell or obstacle of row r, column c.
		/// </summary>
		static void Special(QubelyPlatformSet set, int r, int c, char kind)
		{
			QubelyPlatform platform = set.platforms[r];
			Transform cell = Cell(platform, c);
			switch (kind)
			{
				case 'B':
					QubelyBoostPlayer boost = cell.gameObject.AddComponent<QubelyBoostPlayer>();
					boost.platform = platform;
					boost.totalPlatformToJump = 2;
					boost.nextPlatform = Cell(set.platforms[r + 2], c);
					break;
				case 'D':
					cell.gameObject.AddComponent<QubelyPlayerDirectionChanger>().platform = platform;
					break;
				case 'S':
					GameObject spike = Make.Box("Spike", cell, QubelyLayers.MOVING_SPIKE, Vector3.zero, new Vector3(1f, 0.6f, 1f), true);
					spike.AddComponent<QubelySpikeObstacle>().platform = platform;
					break;
				case 'X':
					GameObject bomb = Make.Box("Bomb", cell, QubelyLayers.BOOMB, new Vector3(0f, 0.5f, 0f), new Vector3(0.6f, 0.6f, 0.6f), true);
					bomb.AddComponent<QubelyBombObstacles>().platform = platform;
					break;
				case 'F':
					GameObject block = Make.Box("FallingBlock", set.transform, QubelyLayers.MOVING_SPIKE, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
					QubelyFallingObstacle falling = block.AddComponent<QubelyFallingObstacle>();
					falling.firstPlatform = set.platforms[0];
					falling.spawnedPlatform = platform;
					falling.initialPosition = platform.transform.localPosition + new Vector3(X(c), 0.5f, 0f);
					falling.mesh = Make.Object("Mesh", block.transform, typeof(MeshRenderer));
					break;
			}
		}

		static Transform Cell(QubelyPlatform platform, int c)
		{
			foreach (GameObject cell in platform.cells)
			{
				if (cell.transform.localPosition.x == X(c))
				{
					return cell.transform;
				}
			}
			return null;
		}

		static float X(int c)
		{
			return (c - 2.5f) * W;
		}

		/// <summary>
		/// Twelve levels of each type; level n lays 1 + n/4 + type sets, cycling through the
		/// endless ones from set n.
		/// </summary>
		static LevelPrefabs[] Levels(GameObject[] sets, int type)
		{
			LevelPrefabs[] levels = new LevelPrefabs[12];
			for (int n = 0; n < 12; n++)
			{
				levels[n] = new LevelPrefabs { prefabs = new GameObject[1 + n / 4 + type] };
				for (int i = 0; i < levels[n].prefabs.Length; i++)
				{
					levels[n].prefabs[i] = sets[(n + i) % sets.Length];
				}
			}
			return levels;
		}

		static ParticleSystem Particle(string name, Transform parent)
		{
			ParticleSystem particle = Make.Object<ParticleSystem>(name, parent);
			ParticleSystem.MainModule main = particle.main;
			main.loop = false;
			main.duration = 0.5f;
			particle.startLifetime = 0.5f;
			return particle;
		}
	}
}
