using SwingDwing;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The SwingDwing scene: the swing turns about a pivot at (0, 2) and carries the saw 5 from it
	/// (body angle 180: straight down, over the player standing at x 0 with feet on the ground at
	/// y -3.5); it waits raised on the right at angle 235, in the trigger (angle 240), so the first
	/// push sends it up and back down onto the player; the score box under the pivot and the
	/// tutorial stop ("tuto") at angle 210; the tree, the death pieces, the ground's
	/// grass, ten characters, the saw designs and the game's buttons (SwingDwingExit, SwingDwingRetry).
	/// </summary>
	public static class SwingDwingScene
	{
		public static readonly Vector3 Pivot = new Vector3(0f, 2f, 0f);
		public const float Length = 5f;

		[SceneBuilder(Scenes.SwingDwing)]
		public static void Build()
		{
			// The scene belongs to the SwingDwing mode (loading it directly picks that mode).
			GameSceneCommon.Build(GameMode.SWING_DWING);
			GameSceneCommon.Camera.orthographicSize = 8f;
			GameSceneCommon.Camera.gameObject.AddComponent<SwingDwingCameraShake>();

			GameObject game = Make.Object("SwingDwing", null, typeof(SwingDwingSoundClips), typeof(SwingDwingStoreSprites), typeof(SwingDwingManager));
			Transform root = game.transform;

			SwingDwingSoundClips clips = game.GetComponent<SwingDwingSoundClips>();
			clips.scoreCollect = Make.Clip("score_collect");
			clips.whoosh = Make.Clip("whoosh");
			clips.playButtonSound = Make.Clip("play_button");
			clips.hammerStart = Make.Clip("hammer_start");
			clips.charFail = Make.Clip("char_fail");

			SwingDwingStoreSprites sprites = game.GetComponent<SwingDwingStoreSprites>();
			sprites.sawSprite = new Sprite[4];
			sprites.sawLineSprite = new Sprite[4];
			for (int i = 0; i < 4; i++)
			{
				sprites.sawSprite[i] = Make.Sprite("saw_" + i);
				sprites.sawLineSprite[i] = Make.Sprite("saw_line_" + i);
			}

			Color[] colors =
			{
				new Color(0.3f, 0.7f, 0.3f), new Color(0.8f, 0.6f, 0.2f), new Color(0.3f, 0.5f, 0.9f),
				new Color(0.8f, 0.3f, 0.4f), new Color(0.6f, 0.4f, 0.8f), new Color(0.2f, 0.7f, 0.7f),
			};

			SwingDwingManager manager = game.GetComponent<SwingDwingManager>();
			manager.eventFilter = Make.Object("EventFilter", root);
			manager.circleObject = Swing(root, colors);
			manager.deadSprite = Make.Inactive("DeadSprite", root);
			for (int i = 0; i < 3; i++)
			{
				Make.Object("Piece" + i, manager.deadSprite.transform, typeof(SpriteRenderer));
			}
			manager.treeAnim = Make.Inactive("Tree", root, typeof(SpriteRenderer), typeof(TreeAnime)).GetComponent<TreeAnime>();
			manager.treeAnim.transform.position = new Vector3(-2.5f, -1f, 0f);

			Box("Trigger", root, At(240f), new Vector2(1f, 1f)).AddComponent<SwingDwingTagManager>().tagType = Tags.Trigger;
			Box("Scorebox", root, new Vector3(0f, Pivot.y - Length, 0f), new Vector2(0.4f, 2f)).AddComponent<SwingDwingTagManager>().tagType = Tags.Scorebox;
			GameObject tuto = Box("tuto", root, At(210f), new Vector2(0.3f, 1.5f));
			tuto.SetActive(false);
			manager.circleObject.tutoObject = tuto;

			Player(root);

			CanvasBG background = Make.Canvas("CanvasBG").gameObject.AddComponent<CanvasBG>();
			background.bg = Make.Image("Background", background.transform);
			background.ground = Make.Object("Ground", background.transform);
			background.ground.transform.position = new Vector3(0f, -4f, 0f);
			for (int i = 0; i < 3; i++)
			{
				Make.Object("Grass" + i, background.ground.transform, typeof(SpriteRenderer)).transform.localPosition = new Vector3(-3f + 3f * i, 0f, 0f);
			}
			background.objColor = colors;

			Transform canvas = Make.Canvas("SwingDwingCanvas").transform;
			Make.Button("SwingDwingExit", canvas, manager.DoExitPressed);
			Make.Button("SwingDwingRetry", canvas, manager.OnRetry);
		}

		/// <summary>
		/// Where the saw's centre is at a body angle (180: straight down).
		/// </summary>
		public static Vector3 At(float angle)
		{
			float a = angle * Mathf.Deg2Rad;
			return Pivot + new Vector3(-Mathf.Sin(a), Mathf.Cos(a), 0f) * Length;
		}

		/// <summary>
		/// The swing (inactive until play): the pivot point, the blade, and the body turning about
		/// the pivot with the line and, at its end, the saw, the cutting circle (radius 0.5, tagged
		/// Circle, relaying its triggers to CircleObject) and the star (a 1 x 1 box at full size).
		/// </summary>
		static CircleObject Swing(Transform parent, Color[] colors)
		{
			GameObject swing = Make.Inactive("Swing", parent, typeof(CircleObject), typeof(Hinge));
			swing.transform.position = Pivot;
			CircleObject circle = swing.GetComponent<CircleObject>();
			circle.point = Make.Object("Point", swing.transform, typeof(SpriteRenderer));
			circle.blade = Make.Object("Blade", swing.transform, typeof(SpriteRenderer));

			circle.circleBody = Make.Object<Rigidbody2D>("Body", swing.transform);
			circle.circleBody.gravityScale = 6f;
			circle.circleBody.transform.localEulerAngles = new Vector3(0f, 0f, 235f);
			circle.line = Make.Object("Line", circle.circleBody.transform, typeof(SpriteRenderer));
			circle.line.transform.localPosition = new Vector3(0f, Length / 2f, 0f);
			circle.line.transform.localScale = new Vector3(0.1f, Length, 1f);

			// The end holder is 4 times the saw sprite's size, so the star's 0.2 scale makes it one unit.
			Transform end = Make.Object("End", circle.circleBody.transform).transform;
			end.localPosition = new Vector3(0f, Length, 0f);
			end.localScale = new Vector3(4f, 4f, 1f);
			circle.saw = Make.Object("Saw", end, typeof(SpriteRenderer), typeof(SwingDwingSimpleRotation));
			GameObject cutter = Make.Object("Circle", end, typeof(CircleCollider2D), typeof(CircleCollider), typeof(SwingDwingTagManager));
			cutter.GetComponent<CircleCollider2D>().radius = 0.125f;
			cutter.GetComponent<CircleCollider2D>().isTrigger = true;
			cutter.GetComponent<SwingDwingTagManager>().tagType = Tags.Circle;
			circle.star = Make.Inactive("Star", end, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(SwingDwingTagManager));
			circle.star.GetComponent<BoxCollider2D>().size = new Vector2(1.25f, 1.25f);
			circle.star.GetComponent<BoxCollider2D>().isTrigger = true;
			circle.star.GetComponent<SwingDwingTagManager>().tagType = Tags.Star;

			circle.pointColor = colors;
			circle.lineColor = colors;
			Hinge hinge = swing.GetComponent<Hinge>();
			hinge.body = circle.circleBody;
			hinge.length = Length;
			return circle;
		}

		/// <summary>
		/// The player (a 0.8 x 1.2 box, feet on the ground) with one inactive figure per store
		/// character, each with three skin colours.
		/// </summary>
		static void Player(Transform parent)
		{
			SwingDwingPlayer player = Make.Object("Player", parent, typeof(BoxCollider2D), typeof(SwingDwingPlayer)).GetComponent<SwingDwingPlayer>();
			player.transform.position = new Vector3(0f, -2.9f, 0f);
			player.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.2f);
			player.GetComponent<BoxCollider2D>().isTrigger = true;
			player.jumpTime = 0.8f;
			player.characters = new SwingDwingCharacter[10];
			for (int i = 0; i < player.characters.Length; i++)
			{
				player.characters[i] = Make.Inactive("Character" + i, player.transform, typeof(SpriteRenderer), typeof(SwingDwingCharacter)).GetComponent<SwingDwingCharacter>();
				float shade = i / 10f;
				player.characters[i].skinColors = new[] { new Color(1f, 0.8f, shade), new Color(0.9f, shade, 0.5f), new Color(shade, 0.4f, 0.9f) };
			}
			player.character = player.characters[0];
		}

		static GameObject Box(string name, Transform parent, Vector3 position, Vector2 size)
		{
			GameObject box = Make.Object(name, parent, typeof(BoxCollider2D));
			box.transform.position = position;
			box.GetComponent<BoxCollider2D>().size = size;
			box.GetComponent<BoxCollider2D>().isTrigger = true;
			return box;
		}

		/// <summary>
		/// Plays the scene's hinge joint, which the physics stand-in lacks: the body stays on the
		/// pivot and turns about it, the part of its velocity along the saw's path (gravity, the
		/// start impulse) becoming the saw's speed on its circle. A body made Static stops it.
		/// </summary>
		class Hinge : MonoBehaviour
		{
			public Rigidbody2D body;
			public float length;
			float speed;

			void FixedUpdate()
			{
				float a = body.transform.eulerAngles.z * Mathf.Deg2Rad;
				Vector2 along = new Vector2(-Mathf.Cos(a), -Mathf.Sin(a));
				speed = body.bodyType == RigidbodyType2D.Dynamic ? speed + body.velocity.x * along.x + body.velocity.y * along.y : 0f;
				body.velocity = Vector2.zero;
				body.transform.position = transform.position;
				body.angularVelocity = speed / length * Mathf.Rad2Deg;
			}
		}
	}
}
