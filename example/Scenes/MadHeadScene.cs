using System.Reflection;
using Madhead;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The MadHead scene: the ground (top at y -6), the male and the female player (inactive until
	/// play; feet on the ground, head at y -3, a jump lifts it about 3), the ball and bomb
	/// templates thrown from x ±6 (the ball point's x scale picks the side) towards x 0, the side
	/// borders at x ±7, the star and helmet pickups, the kit sprites, the level tables and the
	/// game's buttons (MadHeadBack, BonusRound, MadHeadTutorial, ExitTutorial; MadHeadRevival hidden,
	/// as nothing shows it: a revival is offered by the revival pop-up).
	/// </summary>
	public static class MadHeadScene
	{
		public const float GroundTop = -6f;

		[SceneBuilder(Scenes.MadHead)]
		public static void Build()
		{
			// The scene belongs to the MadHead mode (loading it directly picks that mode).
			GameSceneCommon.Build(global::GameMode.MAD_HEAD);
			GameSceneCommon.Camera.orthographicSize = 8f;

			GameObject game = Make.Object("MadHead", null, typeof(MadHeadLayerManager), typeof(MadHeadStoreSprites), typeof(MadHeadSoundclips),
				typeof(MadHeadLevelProperties), typeof(MadHeadLevelManager), typeof(MadHeadManager), typeof(ObjectManager), typeof(MadHeadButtons));
			Transform root = game.transform;

			MadHeadStoreSprites sprites = game.GetComponent<MadHeadStoreSprites>();
			foreach (FieldInfo field in typeof(MadHeadStoreSprites).GetFields())
			{
				if (field.FieldType == typeof(Jersey))
				{
					field.SetValue(sprites, new Jersey { body = Make.Sprite(field.Name) });
				}
				else if (field.FieldType == typeof(CharacterSprites))
				{
					field.SetValue(sprites, new CharacterSprites { head = Make.Sprite(field.Name) });
				}
			}
			sprites.currentJersey = sprites.DefaultJersey;
			sprites.currentChar = sprites.DefaultPlayer;
			sprites.ballSprites = new[] { Make.Sprite("ball_0"), Make.Sprite("ball_1"), Make.Sprite("ball_2") };

			MadHeadSoundclips clips = game.GetComponent<MadHeadSoundclips>();
			foreach (FieldInfo field in typeof(MadHeadSoundclips).GetFields())
			{
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(clips, Make.Clip(field.Name));
				}
			}

			Levels(game.GetComponent<MadHeadLevelProperties>());

			GameObject ground = Make.Object("ground", root, typeof(BoxCollider2D), typeof(Floor));
			ground.layer = MadHeadLayerManager.Ground;
			ground.transform.position = new Vector3(0f, GroundTop - 1f, 0f);
			ground.GetComponent<BoxCollider2D>().size = new Vector2(30f, 2f);

			MadHeadManager manager = game.GetComponent<MadHeadManager>();
			manager.maleChar = Player("MaleChar", root);
			manager.femaleChar = Player("FemaleChar", root);
			manager.playerShadow = Make.Inactive("PlayerShadow", root, typeof(SpriteRenderer));
			manager.tutorial = Make.Inactive("Tutorial", root);

			ObjectManager objects = game.GetComponent<ObjectManager>();
			objects.item1 = Ball("Ball");
			objects.bomb = Ball("Bomb");
			objects.ballPoint = Make.Object("BallPoint", root).transform;
			objects.startPoint = Make.Object("StartPoint", objects.ballPoint).transform;
			objects.startPoint.localPosition = new Vector3(6f, 0f, 0f);
			objects.endPoint = Make.Object("EndPoint", objects.ballPoint).transform;
			objects.leftSideBorder = Border("LeftSideBorder", root, -7f);
			objects.rightSideBorder = Border("RightSideBorder", root, 7f);

			// Pickups are placed at local x 0..±6, y 4..7 (bonus stars 3.5..7.5): world y -2.5..1.5.
			Transform pickups = Make.Object("Pickups", root).transform;
			pickups.position = new Vector3(0f, -6.5f, 0f);
			GameObject star = Make.Object("Star", pickups, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ZoomInOut));
			star.GetComponent<BoxCollider2D>().isTrigger = true;
			star.GetComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
			star.transform.position = new Vector3(-1000f, -1000f, 1f);
			objects.star = star.transform;
			objects.helmetIcon = Make.Inactive("HelmetIcon", pickups, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MadHeadTagManager));
			objects.helmetIcon.GetComponent<BoxCollider2D>().isTrigger = true;
			objects.helmetIcon.GetComponent<MadHeadTagManager>().tagType = Tags.Helmet;
			objects.leftEdge = Make.Object("LeftEdge", root);
			objects.leftEdge.transform.position = new Vector3(-4f, 0f, 0f);
			objects.rightEdge = Make.Object("RightEdge", root);
			objects.rightEdge.transform.position = new Vector3(4f, 0f, 0f);

			objects.starUI = Make.Object("StarUI", root);
			objects.starUI.transform.position = new Vector3(-4f, 7f, 0f);
			objects.taphand = Make.Inactive("TapHand", root);
			objects.donttap = Make.Inactive("DontTap", root);
			objects.bombExplode = Make.Inactive("BombExplode", root, typeof(ParticleSystem));
			objects.letterParticle = Make.Inactive("LetterParticle", root, typeof(ParticleSystem));

			MadHeadButtons buttons = game.GetComponent<MadHeadButtons>();
			Transform canvas = Make.Canvas("MadHeadCanvas").transform;
			Make.Button("MadHeadBack", canvas, buttons.Back);
			Make.Button("BonusRound", canvas, buttons.PlayBonusRound);
			Make.Button("MadHeadRevival", canvas, buttons.DoRevival).gameObject.SetActive(false);
			Make.Button("MadHeadTutorial", canvas, buttons.Tutorial);
			Make.Button("ExitTutorial", canvas, buttons.ExitTutorial);
		}

		/// <summary>
		/// A figure as DeadAnim takes it apart: Body/Torso (child 0 of child 0), hands, legs and the
		/// eyes are kinematic bodies of their own; the root body (mass 190, gravity scale 2.5: the jump
		/// force gives 12.2 units/s, down again within a second, before the next ball) carries the
		/// head ("head"), the body side ("colliding") and the perfect-head sensor ("chandi").
		/// </summary>
		static PlayerController Player(string name, Transform parent)
		{
			GameObject go = Make.Object(name, parent, typeof(Animator), typeof(Rigidbody2D), typeof(PlayerController));
			go.SetActive(false);
			go.transform.position = new Vector3(0f, GroundTop, 0f);
			go.GetComponent<Rigidbody2D>().mass = 190f;
			go.GetComponent<Rigidbody2D>().gravityScale = 2.5f;
			PlayerController player = go.GetComponent<PlayerController>();

			Transform body = Make.Object("Body", go.transform).transform;
			player.torso = Part("Torso", body, 0f, 1.5f, MadHeadLayerManager.Body, typeof(SpriteRenderer), typeof(Animator), typeof(PolygonCollider2D));
			player.leftHand = Part("LeftHand", body, -0.6f, 1.5f, MadHeadLayerManager.Body, typeof(PolygonCollider2D));
			player.rightHand = Part("RightHand", body, 0.6f, 1.5f, MadHeadLayerManager.Body, typeof(PolygonCollider2D));
			player.legs = Make.Object("Legs", body).transform;
			Part("LeftLeg", player.legs, -0.25f, 0.4f, MadHeadLayerManager.Body);
			Part("RightLeg", player.legs, 0.25f, 0.4f, MadHeadLayerManager.Body);

			GameObject colliding = Make.Object("colliding", go.transform, typeof(BoxCollider2D));
			colliding.transform.localPosition = new Vector3(0f, 1.25f, 0f);
			colliding.GetComponent<BoxCollider2D>().size = new Vector2(1f, 2.5f);

			player.head = Make.Object("head", go.transform, typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D));
			player.head.transform.localPosition = new Vector3(0f, 3f, 0f);
			GameObject chandi = Make.Object("chandi", go.transform, typeof(BoxCollider2D));
			chandi.transform.localPosition = new Vector3(0f, 3.55f, 0f);
			chandi.GetComponent<BoxCollider2D>().isTrigger = true;
			chandi.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.2f);

			player.mouth = Make.Object<SpriteRenderer>("Mouth", player.head.transform);
			player.happyMouth = Make.Sprite("mouth_happy");
			player.normalMouth = Make.Sprite("mouth_normal");
			player.leftEye = Part("LeftEye", player.head.transform, -0.2f, 0.1f, MadHeadLayerManager.Eye, typeof(CircleCollider2D));
			player.leftEyeball = Make.Object("LeftEyeball", player.leftEye.transform);
			player.rightEyeball = Make.Object("RightEyeball", Part("RightEye", player.head.transform, 0.2f, 0.1f, MadHeadLayerManager.Eye, typeof(CircleCollider2D)).transform);
			player.helmet = Part("Helmet", player.head.transform, 0f, 0.4f, MadHeadLayerManager.Helmet, typeof(SpriteRenderer), typeof(CircleCollider2D));
			player.helmet.SetActive(false);
			return player;
		}

		/// <summary>
		/// A body part with a kinematic body of its own; its collider is a trigger until DeadAnim.
		/// </summary>
		static GameObject Part(string name, Transform parent, float x, float y, int layer, params System.Type[] components)
		{
			GameObject part = Make.Object(name, parent, components);
			part.AddComponent<Rigidbody2D>().isKinematic = true;
			part.transform.localPosition = new Vector3(x, y, 0f);
			part.layer = layer;
			Collider2D collider = part.GetComponent<Collider2D>();
			if (collider != null)
			{
				collider.isTrigger = true;
			}
			return part;
		}

		/// <summary>
		/// A ball (or bomb) template: Items, a body, a 0.35 circle and the sprite as child 0.
		/// </summary>
		static GameObject Ball(string name)
		{
			GameObject ball = Make.Prefab(name, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Items));
			ball.layer = MadHeadLayerManager.Ball;
			ball.GetComponent<CircleCollider2D>().radius = 0.35f;
			ball.transform.localPosition = new Vector3(6f, 0f, 0f);
			Make.Object("Sprite", ball.transform, typeof(SpriteRenderer));
			return ball;
		}

		static Transform Border(string name, Transform parent, float x)
		{
			GameObject border = Make.Object(name, parent, typeof(BoxCollider2D));
			border.transform.position = new Vector3(x, 0f, 0f);
			border.GetComponent<BoxCollider2D>().size = new Vector2(1f, 30f);
			return border.transform;
		}

		/// <summary>
		/// 12 levels a type: targets 10+2i (easy), 20+2i, 30+3i; one shield and one slow ball each,
		/// bombs and blinking balls growing with the number and the type.
		/// </summary>
		static void Levels(MadHeadLevelProperties levels)
		{
			for (int i = 0; i < 12; i++)
			{
				levels.EasyScore[i] = 10 + 2 * i;
				levels.EasyBoom[i] = i / 4;
				levels.EasyShield[i] = 1;
				levels.EasySlow[i] = 1;
				levels.EasyBlink[i] = i / 6;
				levels.MidScore[i] = 20 + 2 * i;
				levels.MidBoom[i] = 1 + i / 4;
				levels.MidShield[i] = 1;
				levels.MidSlow[i] = 1;
				levels.MidBlink[i] = 1;
				levels.HardScore[i] = 30 + 3 * i;
				levels.HardBoom[i] = 2 + i / 3;
				levels.HardShield[i] = 1;
				levels.HardSlow[i] = 1;
				levels.HardBlink[i] = 1 + i / 6;
			}
		}

		/// <summary>
		/// Plays the engine's contact for the flat ground, which the physics stand-in does not
		/// resolve: a dynamic body touching it is put back on top and stops falling.
		/// </summary>
		class Floor : MonoBehaviour
		{
			void OnCollisionEnter2D(Collision2D col)
			{
				Rest(col);
			}

			void OnCollisionStay2D(Collision2D col)
			{
				Rest(col);
			}

			void Rest(Collision2D col)
			{
				Rigidbody2D body = col.collider.attachedRigidbody;
				if (body == null || body.bodyType != RigidbodyType2D.Dynamic)
				{
					return;
				}
				float depth = GetComponent<BoxCollider2D>().bounds.max.y - col.collider.bounds.min.y;
				body.transform.position += new Vector3(0f, Mathf.Max(depth, 0f), 0f);
				if (body.velocity.y < 0f)
				{
					body.velocity = new Vector2(body.velocity.x, 0f);
				}
			}
		}
	}
}
