using ThreeSixty;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The Degree360 scene: the circle (radius 3.5 round the origin) with 24 spike cells on its rim,
	/// listed out of ring order as a scene file may hold them (their sprites hidden), the wall, the
	/// ball (radius 0.3) waiting still at the centre, the ruby, the shield pickup and the effect
	/// templates, four colour themes, the touch hints and the game's managers.
	/// </summary>
	public static class Degree360Scene
	{
		public const float Radius = 3.5f;
		public const float BallRadius = 0.3f;
		public const int Cells = 24;

		[SceneBuilder(Scenes.Degree360)]
		public static void Build()
		{
			// The scene belongs to the Degree360 mode (loading it directly picks that mode).
			GameSceneCommon.Build(GameMode.DEGREE360);
			GameSceneCommon.Camera.orthographicSize = 7f;

			GameObject game = Make.Object("Degree360", null, typeof(ThreeSixtySetLayerMatrix), typeof(ThreeSixtyReferences), typeof(ThreeSixtyClips),
				typeof(ThreeSixtyTheme), typeof(ThreeSixtyManager), typeof(ThreeSixtySpikeManager), typeof(ThreeSixtyRubyManager), typeof(ThreeSixtyTutorial));
			Transform root = game.transform;

			ThreeSixtyClips clips = game.GetComponent<ThreeSixtyClips>();
			clips.shield = Make.Clip("shield");
			clips.shieldHit = Make.Clip("shield_hit");
			clips.ballBurst = Make.Clip("ball_burst");

			ThreeSixtyTheme theme = game.GetComponent<ThreeSixtyTheme>();
			theme.themes = new[]
			{
				Theme(new Color(0.2f, 0.6f, 0.9f), new Color(0.9f, 0.3f, 0.3f)),
				Theme(new Color(0.3f, 0.8f, 0.4f), new Color(0.2f, 0.2f, 0.3f)),
				Theme(new Color(0.9f, 0.7f, 0.2f), new Color(0.5f, 0.2f, 0.6f)),
				Theme(new Color(0.8f, 0.4f, 0.7f), new Color(0.1f, 0.4f, 0.4f)),
			};
			// Each character but the first is never played on one of the themes.
			ItemInfo[] items = Characters.Items(GameMode.DEGREE360);
			for (int i = 0; i < items.Length; i++)
			{
				ItemInfoDegree360 info = items[i].item.GetComponent<ItemInfoDegree360>() ?? items[i].item.AddComponent<ItemInfoDegree360>();
				info.ignoreThemes = i == 0 ? new int[0] : new[] { i % theme.themes.Length };
			}

			ThreeSixtyReferences references = game.GetComponent<ThreeSixtyReferences>();
			GameObject circle = Make.Object("Circle", root, typeof(SpriteRenderer));
			references.circle = circle;
			game.GetComponent<ThreeSixtyManager>().circleRenderer = circle.GetComponent<SpriteRenderer>();

			ThreeSixtySpikeManager spikes = game.GetComponent<ThreeSixtySpikeManager>();
			spikes.spikeCell = new GameObject[Cells];
			spikes.spikeCellSprite = new GameObject[Cells];
			for (int i = 0; i < Cells; i++)
			{
				// 7 and 24 share no factor: every cell once, neighbours apart in the list.
				ThreeSixtySpike spike = Spike(circle.transform, i * 7 % Cells * 360f / Cells);
				spikes.spikeCell[i] = spike.gameObject;
				spikes.spikeCellSprite[i] = spike.spikeSprite;
			}

			GameObject ball = Make.Object("Ball", root, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(ThreeSixtyBall));
			ball.layer = ThreeSixtyLayers.BALL;
			ball.GetComponent<CircleCollider2D>().radius = BallRadius;
			ball.GetComponent<Rigidbody2D>().isKinematic = true;
			ball.GetComponent<ThreeSixtyBall>().shield = Make.Object("BallShield", ball.transform, typeof(SpriteRenderer));
			ball.GetComponent<ThreeSixtyBall>().shield.SetActive(false);
			references.ball = ball;

			Rim rim = Make.Object("Wall", root, typeof(BoxCollider2D)).AddComponent<Rim>();
			rim.gameObject.layer = ThreeSixtyLayers.BORDER;
			rim.GetComponent<BoxCollider2D>().size = new Vector2(Rim.Size, Rim.Size);
			rim.ball = ball.transform;

			GameObject shield = Make.Prefab("Shield", typeof(BoxCollider2D), typeof(ThreeSixtyShield));
			shield.layer = ThreeSixtyLayers.SHIELD;
			shield.GetComponent<BoxCollider2D>().isTrigger = true;
			shield.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.6f);
			shield.GetComponent<ThreeSixtyShield>().bodyTransform = Make.Object("Body", shield.transform, typeof(SpriteRenderer)).transform;
			references.shield = shield;
			references.explossionParticle = Make.Prefab("Explosion", typeof(ParticleSystem));
			references.shieldExplore = Make.Prefab("ShieldExplosion", typeof(ParticleSystem));

			ThreeSixtyRuby ruby = Make.Object<ThreeSixtyRuby>("Ruby", root);
			ruby.gameObject.layer = ThreeSixtyLayers.RUBY;
			ruby.boxCollider2D = ruby.gameObject.AddComponent<BoxCollider2D>();
			ruby.boxCollider2D.isTrigger = true;
			ruby.boxCollider2D.size = new Vector2(0.6f, 0.6f);
			ruby.spriteRenderer = Make.Object<SpriteRenderer>("RubySprite", ruby.transform);
			ruby.spriteRenderer.transform.localScale = Vector3.zero;
			game.GetComponent<ThreeSixtyRubyManager>().ruby = ruby;

			ThreeSixtyTutorial tutorial = game.GetComponent<ThreeSixtyTutorial>();
			tutorial.tapHere1 = Hint("TapHere1", root, -2f);
			tutorial.tapHere2 = Hint("TapHere2", root, 2f);
			tutorial.leftRotate = Hint("LeftRotate", root, -2f);
			tutorial.rightRotate = Hint("RightRotate", root, 2f);
			tutorial.leftSprite = Make.Object("LeftHand", root, typeof(SpriteRenderer));
			tutorial.leftSprite.SetActive(false);
			tutorial.rightSprite = Make.Object("RightHand", root, typeof(SpriteRenderer));
			tutorial.rightSprite.SetActive(false);
		}

		static Theme Theme(Color circle, Color spike)
		{
			return new Theme { circleColor = circle, spikeColor = spike };
		}

		/// <summary>
		/// A spike cell at an angle on the rim: a 0.8 x 0.5 trigger reaching 0.5 in from the wall,
		/// its sprite (child 0) pointing inwards, hidden at y scale 0.
		/// </summary>
		static ThreeSixtySpike Spike(Transform circle, float angle)
		{
			GameObject cell = Make.Object("Spike" + angle, circle, typeof(BoxCollider2D), typeof(ThreeSixtySpike));
			cell.layer = ThreeSixtyLayers.SPIKE;
			float rad = angle * Mathf.Deg2Rad;
			cell.transform.localPosition = new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0f) * (Radius - 0.25f);
			cell.transform.localRotation = Quaternion.Euler(0f, 0f, angle + 90f);
			BoxCollider2D trigger = cell.GetComponent<BoxCollider2D>();
			trigger.isTrigger = true;
			trigger.size = new Vector2(0.8f, 0.5f);
			ThreeSixtySpike spike = cell.GetComponent<ThreeSixtySpike>();
			spike.spikeSpriteRenderer = Make.Object<SpriteRenderer>("SpikeSprite", cell.transform);
			spike.spikeSprite = spike.spikeSpriteRenderer.gameObject;
			spike.spikeSprite.transform.localScale = new Vector3(1f, 0f, 1f);
			return spike;
		}

		static TextMesh Hint(string name, Transform parent, float x)
		{
			TextMesh text = Make.Object(name, parent, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
			text.transform.position = new Vector3(x, -5f, 0f);
			Color clear = new Color(1f, 1f, 1f, 0f);
			text.GetComponent<MeshRenderer>().material = new Material((Shader)null) { name = name, color = clear };
			return text;
		}

		/// <summary>
		/// Plays the engine's contact for the circle's wall (an edge collider round the rim), which
		/// the physics stand-in does not resolve: the wall's collider stays on the rim beyond the
		/// ball, and a touch bounces the ball back off the rim's normal, as a bouncy material does.
		/// </summary>
		public class Rim : MonoBehaviour
		{
			public const float Size = 0.2f;
			public Transform ball;

			void FixedUpdate()
			{
				Vector2 direction = ((Vector2)ball.position).normalized;
				if (direction == Vector2.zero)
				{
					direction = new Vector2(0f, -1f);
				}
				transform.position = direction * (Radius + Size / 2f);
			}

			void OnCollisionEnter2D(Collision2D col)
			{
				Rigidbody2D body = col.collider.attachedRigidbody;
				Vector2 normal = ((Vector2)body.transform.position).normalized;
				float outwards = body.velocity.x * normal.x + body.velocity.y * normal.y;
				if (outwards > 0f)
				{
					body.velocity -= 2f * outwards * normal;
				}
				body.transform.position = normal * (Radius - BallRadius);
			}
		}
	}
}
