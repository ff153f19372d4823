/*
 * Builds the Dropple scene on top of the shared game scene: it creates the balls, then the game
 * object carrying the managers, and hands the balls to DroppleBallManager. The stair manager gets
 * a live first stair box at FirstBoxPosition and an inactive box template. The first box's root
 * stair node becomes both the gameplay's current node and its tutorial node, and its transform is
 * what the camera rig follows. The static Blank material is shared by every stair body and rubble
 * mesh, so Build sets it before any StairBox call.
 */
using Dropple;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Dropple, on the common part: three balls (the middle one alone outside MULTIPLE), a first stair
	/// box holding the root stair, an inactive stair box prefab the stair manager clones down the
	/// chain, the camera rig with its own camera, the managers, the bonus popups and the mode buttons.
	/// </summary>
	public static class DroppleScene
	{
		/// <summary>
		/// Stairs built per box; with StairStep this puts the next box's link node at StairStep * 5
		/// = (6, -3, 0) from the box origin.
		/// </summary>
		const int StairsPerBox = 5;
		/// <summary>
		/// Each stair is one step along x and down y from the previous one.
		/// </summary>
		static readonly Vector3 StairStep = new Vector3(1.2f, -0.6f, 0f);
		/// <summary>
		/// The root node sits where BallSpawner puts the balls.
		/// </summary>
		static readonly Vector3 FirstBoxPosition = new Vector3(-0.311f, 1.55f, 0.855f);
		/// <summary>
		/// Height of a stair's node, ruby and spike colliders above the stair; the balls also start
		/// this far above the first box.
		/// </summary>
		const float NodeHeight = 0.35f;
		/// <summary>
		/// Assigned once per Build and reused as sharedMaterial by every stair and rubble, so all
		/// of them point at one material.
		/// </summary>
		static Material Blank;

		[SceneBuilder(Scenes.Dropple)]
		public static void Build()
		{
			GameSceneCommon.Build(GameMode.DROPPLE);
			Characters();
			// Must come before the StairBox calls below; Stair reads Blank, and would otherwise
			// get null or the material from an earlier Build.
			Blank = new Material(Shader.Find("Standard"));

			// Array order puts the middle ball first, ahead of left and right.
			DroppleBall[] balls =
			{
				Ball("BallMiddle", BALL_POSITION.MIDDLE),
				Ball("BallLeft", BALL_POSITION.LEFT),
				Ball("BallRight", BALL_POSITION.RIGHT),
			};

			GameObject game = Make.Object("DroppleGame", null, typeof(DroppleSetLayerMatrix), typeof(DroppleDifficulty), typeof(DroppleColorBank),
				typeof(DroppleBallManager), typeof(DroppleGamePlay), typeof(DroppleManage), typeof(DroppleSoundClips), typeof(BallSpawner));
			game.GetComponent<DroppleBallManager>().balls = balls;

			DroppleColorBank colors = game.GetComponent<DroppleColorBank>();
			colors.stairMovementColor = Color.white;
			colors.glowColor = Color.white;
			// One hundred fixed colours built from the index: i = 37 gives red 7/10 = 0.7, green
			// 3/10 = 0.3 (integer division first), blue 1 - 0.37 = 0.63. Red and green stay in 0
			// to 0.9, and blue falls from 1 to 0.01.
			colors.stairFixedColor = new Color[100];
			for (int i = 0; i < colors.stairFixedColor.Length; i++)
			{
				colors.stairFixedColor[i] = new Color(i % 10 / 10f, i / 10 / 10f, 1f - i / 100f, 1f);
			}

			DroppleSoundClips sounds = game.GetComponent<DroppleSoundClips>();
			sounds.jumpSound = Make.Clip("dropple_jump");
			sounds.fallSound = Make.Clip("dropple_fall");
			sounds.freezeSound = Make.Clip("dropple_freeze");
			sounds.prefect01Sound = Make.Clip("dropple_perfect_1");
			sounds.prefect02Sound = Make.Clip("dropple_perfect_2");
			sounds.prefect03Sound = Make.Clip("dropple_perfect_3");
			sounds.bonusSound = Make.Clip("dropple_bonus");
			sounds.spikeSound = Make.Clip("dropple_spike");

			DroppleEffectManager effects = Make.Object<DroppleEffectManager>("DroppleEffectManager");
			effects.destroyEffect = Make.Object<ParticleSystem>("DestroyEffect", effects.transform);

			DroppleGamePlay gamePlay = game.GetComponent<DroppleGamePlay>();
			gamePlay.rubyEffectsParent = Make.Object("RubyEffects", game.transform);
			gamePlay.rubyEffectParticle = Make.Object("RubyEffect", game.transform, typeof(ParticleSystem));
			gamePlay.rubyEffectParticle.SetActive(false);

			DroppleStairManager stairs = Make.Object<DroppleStairManager>("DroppleStairManager");
			stairs.firstStairBox = StairBox("StairBox", stairs.transform, true);
			stairs.firstStairBox.transform.position = FirstBoxPosition;
			// The template box is built active like the first one and only deactivated afterwards,
			// so it stays inactive in the scene.
			stairs.stairBoxPrefab = StairBox("StairBoxPrefab", stairs.transform, false).gameObject;
			stairs.stairBoxPrefab.SetActive(false);
			stairs.levelComplete = LevelComplete(stairs.transform);
			// The easy, medium and hard sets start at steps 0, 2 and 4. Every target is clamped at
			// 120, so the medium set runs 30 to 120 and its last two levels are both 120. The hard
			// set runs 50 to 120, and its last five levels are all 120.
			stairs.droppleEasyLevels = Levels(0);
			stairs.droppleMediumLevels = Levels(2);
			stairs.droppleHardLevels = Levels(4);
			// The root stair is index 0 of the first box, the only stair built with withRoot set.
			DroppleStair root = stairs.firstStairBox.stairInfos[0];
			gamePlay.currentNode = root.node;
			gamePlay.tutorialNode = root.node;

			DroppleCameraFollow rig = Make.Object<DroppleCameraFollow>("DroppleCameraRig");
			// The rig sits 10 units toward the viewer from the first box, on its x and y.
			rig.transform.position = FirstBoxPosition + new Vector3(0f, 0f, -10f);
			rig.target = root.transform;
			rig.mainCam = Make.Object<Camera>("DroppleCamera", rig.transform);
			rig.mainCam.orthographic = true;
			rig.mainCam.orthographicSize = 5f;

			Canvas canvas = Make.Canvas("DroppleCanvas");
			DroppleBonusScoreHandler bonus = canvas.gameObject.AddComponent<DroppleBonusScoreHandler>();
			bonus.startPosition = new Vector2(0f, 300f);
			// A pool of three inactive popups, each with a "Perfect" image.
			bonus.bonusScores = new DroppleBonusScorePoolObject[3];
			for (int i = 0; i < bonus.bonusScores.Length; i++)
			{
				DroppleBonusScorePoolObject popup = Make.Rect("BonusScore" + i, canvas.transform, typeof(DroppleBonusScorePoolObject)).GetComponent<DroppleBonusScorePoolObject>();
				popup.rect = popup.GetComponent<RectTransform>();
				popup.image = Make.Image("Perfect", popup.transform);
				popup.gameObject.SetActive(false);
				bonus.bonusScores[i] = popup;
			}

			DroppleTestModesButtons modes = Make.Rect("DroppleModes", canvas.transform, typeof(DroppleTestModesButtons)).GetComponent<DroppleTestModesButtons>();
			// Each button calls the matching mode method on the one DroppleTestModesButtons
			// component.
			Make.Button("Classic", modes.transform, modes.Classic);
			Make.Button("Reverse", modes.transform, modes.Reverse);
			Make.Button("Flat", modes.transform, modes.Flat);
			Make.Button("OneChance", modes.transform, modes.OneChance);
			Make.Button("Vanish", modes.transform, modes.Vanish);
			Make.Button("Slash", modes.transform, modes.Slash);
			Make.Button("Flip", modes.transform, modes.Flip);
			Make.Button("Spike", modes.transform, modes.Spike);
			Make.Button("Multiple", modes.transform, modes.Multiple);
			Make.Button("Wave", modes.transform, modes.Wave);
			Make.Button("Spin", modes.transform, modes.Spin);
			Make.Button("Color", modes.transform, modes.Color);
			Make.Button("Random", modes.transform, modes.Random);
		}

		/// <summary>
		/// Each Dropple character item gets its DroppleItemInfo (mesh, destroy effect and sounds) once.
		/// </summary>
		static void Characters()
		{
			foreach (ItemInfo item in Example.Characters.Items(GameMode.DROPPLE))
			{
				// The check on an existing DroppleItemInfo means a second Build leaves items that
				// already have one unchanged, instead of adding a second component and new
				// children.
				if (item.item.GetComponent<DroppleItemInfo>() == null)
				{
					DroppleItemInfo info = item.item.AddComponent<DroppleItemInfo>();
					info.character = Make.Object("BallMesh", item.item.transform, typeof(MeshRenderer));
					info.destroyEffect = Make.Object("DestroyEffect", item.item.transform, typeof(ParticleSystem));
					// Clip names come from the item's storeId, so each character has its own jump
					// and fall sounds.
					info.jumpSound = Make.Clip(item.storeId + "_jump");
					info.gameOverSound = Make.Clip(item.storeId + "_fall");
				}
			}
		}

		/// <summary>
		/// A ball root (made before the managers, so DroppleBallManager finds the shown ones) with
		/// its body collider and mesh below it.
		/// </summary>
		static DroppleBall Ball(string name, BALL_POSITION position)
		{
			DroppleBall ball = Make.Object(name, null, typeof(Rigidbody), typeof(DroppleBall)).GetComponent<DroppleBall>();
			ball.gameObject.layer = DroppleLayers.BALL;
			// This puts each ball exactly on the root node: the first stair sits at the box
			// origin, and its node is NodeHeight above it.
			ball.transform.position = FirstBoxPosition + new Vector3(0f, NodeHeight, 0f);
			ball.ballPosition = position;
			ball.ballTransform = ball.transform;
			ball.rb = ball.GetComponent<Rigidbody>();
			// The ball's own Rigidbody has gravity off.
			ball.rb.useGravity = false;
			// The mask holds only the stair collider layer, the layer Stair gives every stair
			// body.
			ball.layerMask = 1 << DroppleLayers.STAIR_COLLIDER;
			ball.boxCollider = Make.Object<BoxCollider>("BallBody", ball.transform);
			// The child body collider also goes on the ball layer, because Make.Object gives it
			// its own GameObject.
			ball.boxCollider.gameObject.layer = DroppleLayers.BALL;
			ball.boxCollider.size = new Vector3(0.3f, 0.3f, 0.3f);
			ball.ballMesh = Make.Object("BallMesh", ball.boxCollider.transform, typeof(MeshRenderer));
			return ball;
		}

		/// <summary>
		/// A box of stairs going down along x, linked node to node; the first box starts with the
		/// root stair.
		/// </summary>
		static DroppleStairBox StairBox(string name, Transform parent, bool withRoot)
		{
			GameObject boxObject = Make.Object(name, parent);
			// Components added to an inactive object hold back their Awake until SetActive(true)
			// at the end. So DroppleStairBox wakes with its stairs and node links already set.
			boxObject.SetActive(false);
			DroppleStairBox box = boxObject.AddComponent<DroppleStairBox>();
			box.stairParent = boxObject;
			box.stairs = new GameObject[StairsPerBox];
			box.stairInfos = new DroppleStair[StairsPerBox];
			for (int i = 0; i < StairsPerBox; i++)
			{
				// Only the first stair of a root box is marked as root; every stair in the
				// template box has withRoot false.
				DroppleStair stair = Stair("Stair" + i, box, withRoot && i == 0);
				// Stair i sits at StairStep * i; for example, stair 4 is at (4.8, -2.4, 0).
				stair.transform.localPosition = StairStep * i;
				box.stairs[i] = stair.gameObject;
				box.stairInfos[i] = stair;
				if (i > 0)
				{
					// Each node links forward to the next stair's node. The last stair's nextNode
					// is not set here; the box's extra link node stands one step past it.
					box.stairInfos[i - 1].node.nextNode = stair.node;
				}
			}
			box.nextStairBoxNode = Make.Object("NextStairBoxNode", boxObject.transform);
			box.nextStairBoxNode.transform.localPosition = StairStep * StairsPerBox;
			boxObject.SetActive(true);
			return box;
		}

		/// <summary>
		/// A stair: the moving body (layer 8 collider, ruby, spikes, rubble) and the node the balls
		/// hop to.
		/// </summary>
		static DroppleStair Stair(string name, DroppleStairBox box, bool isRoot)
		{
			DroppleStair stair = Make.Object<DroppleStair>(name, box.transform);
			stair.stairBox = box;
			stair.isRoot = isRoot;
			// The same flag feeds both isRoot and isMainRoot.
			stair.isMainRoot = isRoot;
			stair.spawnPosition = new OneChanceSpawnPosition { spawnMinPos = -1f, spawnMaxPos = 1f };

			stair.Body = Make.Object("Body", stair.transform, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(MeshFilter), typeof(DroppleStairCollider));
			stair.Body.layer = DroppleLayers.STAIR_COLLIDER;
			stair.rb = stair.Body.GetComponent<Rigidbody>();
			// Stair bodies are kinematic without gravity, so physics does not move them.
			stair.rb.isKinematic = true;
			stair.rb.useGravity = false;
			stair.boxCollider = stair.Body.GetComponent<BoxCollider>();
			stair.boxCollider.size = new Vector3(0.8f, 0.2f, 1f);
			stair.meshRenderer = stair.Body.GetComponent<MeshRenderer>();
			stair.meshRenderer.sharedMaterial = Blank;
			stair.meshFilter = stair.Body.GetComponent<MeshFilter>();
			DroppleStairCollider stairCollider = stair.Body.GetComponent<DroppleStairCollider>();
			stairCollider.stair = stair;
			stairCollider.stairBox = box;

			stair.node = Make.Object<DroppleNode>("Node", stair.transform);
			stair.node.stair = stair;
			stair.node.transform.localPosition = new Vector3(0f, NodeHeight, 0f);

			// The ruby is parented to Body, not to the stair, so it moves with the body; it starts
			// at node height and inactive.
			stair.ruby = Make.Object("Ruby", stair.Body.transform, typeof(Rigidbody), typeof(DroppleRuby)).GetComponent<DroppleRuby>();
			stair.ruby.GetComponent<Rigidbody>().isKinematic = true;
			stair.ruby.transform.localPosition = new Vector3(0f, NodeHeight, 0f);
			GameObject rubyCollider = Make.Object("RubyCollider", stair.ruby.transform, typeof(BoxCollider), typeof(DroppleRubyCollider));
			rubyCollider.layer = DroppleLayers.RUBY;
			rubyCollider.GetComponent<BoxCollider>().isTrigger = true;
			rubyCollider.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
			stair.ruby.gameObject.SetActive(false);

			// Rubble hangs from the stair itself rather than Body, and it starts inactive with
			// gravity off.
			stair.rubble = Make.Object("Rubble", stair.transform, typeof(Rigidbody), typeof(MeshRenderer), typeof(MeshFilter), typeof(DroppleRubble)).GetComponent<DroppleRubble>();
			stair.rubble.rb = stair.rubble.GetComponent<Rigidbody>();
			stair.rubble.rb.useGravity = false;
			stair.rubble.meshRenderer = stair.rubble.GetComponent<MeshRenderer>();
			stair.rubble.meshRenderer.sharedMaterial = Blank;
			stair.rubble.meshFilter = stair.rubble.GetComponent<MeshFilter>();
			stair.rubble.gameObject.SetActive(false);

			stair.obstacles = Make.Object<DroppleObstacles>("Obstacles", stair.Body.transform);
			stair.obstacles.obstacles = new GameObject[3];
			stair.obstacles.colliders = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject spike = Make.Object("Spike" + i, stair.obstacles.transform, typeof(MeshRenderer));
				// Three spike slots across the stair's depth, at z = -0.33, 0 and 0.33, from (i -
				// 1) * 0.33. Each starts at zero scale and inactive.
				spike.transform.localPosition = new Vector3(0f, 0.2f, (i - 1) * 0.33f);
				spike.transform.localScale = Vector3.zero;
				spike.SetActive(false);
				// The collider is a sibling of its spike under Obstacles, not its child, and sits
				// at node height. It holds the spike's renderer, and obstacles[i] pairs with
				// colliders[i].
				GameObject spikeCollider = Make.Object("SpikeCollider" + i, spike.transform.parent, typeof(BoxCollider), typeof(DroppleSpikeCollider));
				spikeCollider.layer = DroppleLayers.SPIKE;
				spikeCollider.transform.localPosition = new Vector3(0f, NodeHeight, (i - 1) * 0.33f);
				spikeCollider.GetComponent<BoxCollider>().isTrigger = true;
				spikeCollider.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.25f);
				spikeCollider.GetComponent<DroppleSpikeCollider>().meshRenderer = spike.GetComponent<MeshRenderer>();
				spikeCollider.SetActive(false);
				stair.obstacles.obstacles[i] = spike;
				stair.obstacles.colliders[i] = spikeCollider;
			}
			return stair;
		}

		/// <summary>
		/// Twelve levels whose targets rise by 10 from the given step (0: 10 to 120) and whose modes
		/// take turns: CLASSIC, REVERSE, FLAT, VANISH.
		/// </summary>
		static DroppleLevel[] Levels(int firstStep)
		{
			Dropple.GameMode[] modes = { Dropple.GameMode.CLASSIC, Dropple.GameMode.REVERSE, Dropple.GameMode.FLAT, Dropple.GameMode.VANISH };
			DroppleLevel[] levels = new DroppleLevel[12];
			for (int i = 0; i < levels.Length; i++)
			{
				// The mode repeats every four levels, so levels 0, 4 and 8 are CLASSIC. The target
				// is ten times min(firstStep + i + 1, 12), cast to TargetScore.
				levels[i] = new DroppleLevel { droppleGameMode = modes[i % modes.Length], targetScore = (TargetScore)(10 * Mathf.Min(firstStep + i + 1, 12)) };
			}
			return levels;
		}

		/// <summary>
		/// The level-complete trigger, placed on the last stair of a level.
		/// </summary>
		static DroppleLevelCompleteCollider LevelComplete(Transform parent)
		{
			GameObject trigger = Make.Object("LevelComplete", parent, typeof(BoxCollider), typeof(DroppleLevelCompleteCollider));
			// The trigger and its two particle systems start inactive under the stair manager.
			trigger.layer = DroppleLayers.LEVEL_COMPLETE;
			trigger.GetComponent<BoxCollider>().isTrigger = true;
			trigger.GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
			DroppleLevelCompleteCollider levelComplete = trigger.GetComponent<DroppleLevelCompleteCollider>();
			levelComplete.levelCompleteParticle01 = Make.Object<ParticleSystem>("Particle01", trigger.transform);
			levelComplete.levelCompleteParticle02 = Make.Object<ParticleSystem>("Particle02", trigger.transform);
			trigger.SetActive(false);
			return levelComplete;
		}
	}
}
