using System.Collections.Generic;
using System.Reflection;
using Duckling;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Duckling, on the common part: the duck at (0, -3) between the two orbit pivots (x ±9.7 at
	/// the duck's height, radius 10), so each barrier (a spoke of two halves either side of its gap,
	/// with the score line along it) sweeps down across the duck; the pool holder with the inactive
	/// barrier template, the bullet template, the particles, the star counter, the level tables and
	/// the tap hint.
	/// </summary>
	public static class DucklingScene
	{
		public const float PlayerY = -3f;
		/// <summary>
		/// Barriers and their pick-ups; the duck meets them through Contacts, not the engine's bounds.
		/// </summary>
		const int BarrierLayer = 8;
		const int DuckLayer = 9;

		[SceneBuilder(Scenes.Duckling)]
		public static void Build()
		{
			GameSceneCommon.Build(GameMode.DUCKLING);
			GameSceneCommon.Camera.orthographicSize = 8f;
			GameSceneCommon.Camera.gameObject.AddComponent<DucklingCameraShake>();
			Physics2D.IgnoreLayerCollision(BarrierLayer, DuckLayer);

			GameObject game = Make.Object("Duckling", null, typeof(DucklingStoreSprites), typeof(DucklingSoundClips), typeof(DucklingManager), typeof(DucklingLevelController));
			DucklingSoundClips clips = game.GetComponent<DucklingSoundClips>();
			foreach (FieldInfo field in typeof(DucklingSoundClips).GetFields())
			{
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(clips, Make.Clip(field.Name));
				}
			}
			Skins(game.GetComponent<DucklingStoreSprites>());
			Levels(game.GetComponent<DucklingLevelController>());

			Player();
			Tutorial();
		}

		static void Skins(DucklingStoreSprites sprites)
		{
			int count = Characters.Items(GameMode.DUCKLING).Length;
			sprites.charSprites = new Sprite[count];
			for (int i = 0; i < count; i++)
			{
				sprites.charSprites[i] = Make.Sprite("duck" + i);
			}
			sprites.obsColors = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.6f, 0.9f), new Color(0.4f, 0.8f, 0.4f) };
			sprites.shadowColors = new[] { new Color(0f, 0f, 0f, 0.3f) };
			// The default duck blinks: three frames, played in turn after random pauses.
			sprites.animations = new[] { new MyAnimation { index = 0, duration = 0.1f, sprites = new[] { Make.Sprite("duck0_a"), Make.Sprite("duck0_b"), Make.Sprite("duck0_c") } } };
		}

		/// <summary>
		/// 12 levels a type: 5+i barriers (easy), 10+i, 15+2i; every fourth reversed, every third
		/// with swaying barriers, every fifth with blinking ones.
		/// </summary>
		static void Levels(DucklingLevelController levels)
		{
			levels.easyLevels = new DucklingLevelProperties[12];
			levels.mediumLevels = new DucklingLevelProperties[12];
			levels.hardLevels = new DucklingLevelProperties[12];
			for (int i = 0; i < 12; i++)
			{
				levels.easyLevels[i] = Level(5 + i, i);
				levels.mediumLevels[i] = Level(10 + i, i + 1);
				levels.hardLevels[i] = Level(15 + 2 * i, i + 2);
			}
		}

		static DucklingLevelProperties Level(int score, int i)
		{
			return new DucklingLevelProperties { score = score, isReverse = i % 4 == 3, isMovingBar = i % 3 == 2, isVanish = i % 5 == 4 };
		}

		/// <summary>
		/// The duck: a kinematic body with a round trigger (0.5 across, to pass the 0.6 lane that a
		/// bullet barrier's whole pieces leave), its two sprites (children 0, 1), the shield (child 2)
		/// and the trail particles (child 3).
		/// </summary>
		static void Player()
		{
			DucklingPlayerMovement player = Make.Object("Player", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(DucklingTagManager), typeof(DucklingPlayerMovement), typeof(Contacts)).GetComponent<DucklingPlayerMovement>();
			player.gameObject.layer = DuckLayer;
			player.transform.position = new Vector3(0f, PlayerY, 0f);
			player.GetComponent<Rigidbody2D>().isKinematic = true;
			CircleCollider2D body = player.GetComponent<CircleCollider2D>();
			body.isTrigger = true;
			body.radius = 0.25f;
			player.GetComponent<DucklingTagManager>().tagType = Duckling.Tags.Player;
			player.origin = new Vector3(9.7f, PlayerY, 0f);
			Make.Object("Body", player.transform, typeof(SpriteRenderer));
			Make.Object("Outline", player.transform, typeof(SpriteRenderer));
			player.shield = Make.Inactive("Shield", player.transform);
			Make.Object("Ring", player.shield.transform, typeof(SpriteRenderer));

			DucklingPlayerParticle trail = Make.Object<DucklingPlayerParticle>("PlayerParticle", player.transform);
			foreach (FieldInfo field in typeof(DucklingPlayerParticle).GetFields())
			{
				field.SetValue(trail, Make.Object<ParticleSystem>(field.Name, trail.transform));
			}
			trail.gameObject.SetActive(false);
			player.playerParticle = trail;

			Transform pool = Make.Object("Obstacles").transform;
			player.obs = Obstacle(pool);
			Transform bullets = Make.Object("Bullets").transform;
			player.bullet = Make.Object("Bullet", bullets, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(DucklingBullet));
			player.bullet.GetComponent<Rigidbody2D>().gravityScale = 0f;
			BoxCollider2D shot = player.bullet.GetComponent<BoxCollider2D>();
			shot.isTrigger = true;
			shot.size = new Vector2(0.2f, 0.4f);
			player.bullet.SetActive(false);

			Transform art = Make.Object("DucklingArt").transform;
			player.deadExplosion = Make.Object<ParticleSystem>("DeadExplosion", art);
			player.starCollectParticle = Make.Object<ParticleSystem>("StarCollect", art);
			player.brokenParticle = Make.Object<ParticleSystem>("Broken", Make.Object("BrokenHolder", art).transform);
			player.miniBrokeParticle = Make.Object<ParticleSystem>("MiniBroke", art);
			player.celebrationParticleObj = Make.Inactive("Celebration", art, typeof(ParticleSystem));
			player.starUI = Make.Object("StarUI", art, typeof(SpriteRenderer));
			player.starUI.transform.position = new Vector3(-3.5f, 7f, 0f);
		}

		/// <summary>
		/// The barrier template (inactive, child 0 of the pool holder): the score line along the
		/// spoke on the root, the halves "1" and "2" (children 0, 1, reaching 9 units out from the
		/// gap; their shadows as child 0), the unused middle "3" (child 2), the breakable pieces
		/// "4" and "5" (children 3, 4, reaching out from their inner edges towards halves "1" and
		/// "2", so whole pieces leave a 0.6 lane) and the pick-ups.
		/// </summary>
		static GameObject Obstacle(Transform pool)
		{
			GameObject obs = Make.Object("Obstacle", pool, typeof(BoxCollider2D), typeof(DucklingTagManager), typeof(DucklingObstacle));
			BoxCollider2D line = obs.GetComponent<BoxCollider2D>();
			line.isTrigger = true;
			line.size = new Vector2(20f, 0.2f);
			obs.GetComponent<DucklingTagManager>().tagType = Duckling.Tags.ScoreCollider;
			obs.layer = BarrierLayer;
			Part(obs.transform, "1", Duckling.Tags.Obstacle, "6-right", new Vector2(0.5f, 0f), true);
			Part(obs.transform, "2", Duckling.Tags.Obstacle, "6-left", new Vector2(-0.5f, 0f), true);
			Part(obs.transform, "3", Duckling.Tags.Obstacle, "6-middle", Vector2.zero, true);
			Part(obs.transform, "4", Duckling.Tags.BrokenObstacle, "6-piece", new Vector2(0.5f, 0f), false);
			Part(obs.transform, "5", Duckling.Tags.BrokenObstacle, "6-piece", new Vector2(-0.5f, 0f), true);
			DucklingObstacle obstacle = obs.GetComponent<DucklingObstacle>();
			obstacle.star = Pickup(obs.transform, "Star", Duckling.Tags.Star);
			obstacle.ammo = Pickup(obs.transform, "Ammo", Duckling.Tags.Ammo);
			obstacle.shield = Pickup(obs.transform, "Shield", Duckling.Tags.Shield);
			obstacle.powerup = Pickup(obs.transform, "Powerup", Duckling.Tags.Powerup);
			obs.SetActive(false);
			return obs;
		}

		static void Part(Transform parent, string name, Duckling.Tags tag, string sprite, Vector2 offset, bool shadow)
		{
			GameObject part = Make.Object(name, parent, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DucklingTagManager));
			part.GetComponent<SpriteRenderer>().sprite = Make.Sprite(sprite);
			BoxCollider2D box = part.GetComponent<BoxCollider2D>();
			box.size = new Vector2(1f, 0.1f);
			box.offset = offset;
			part.GetComponent<DucklingTagManager>().tagType = tag;
			part.layer = BarrierLayer;
			if (shadow)
			{
				Make.Object("Shadow", part.transform, typeof(SpriteRenderer));
			}
		}

		static GameObject Pickup(Transform parent, string name, Duckling.Tags tag)
		{
			GameObject pickup = Make.Object(name, parent, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DucklingTagManager));
			pickup.GetComponent<BoxCollider2D>().isTrigger = true;
			pickup.GetComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
			pickup.GetComponent<DucklingTagManager>().tagType = tag;
			pickup.layer = BarrierLayer;
			pickup.SetActive(false);
			return pickup;
		}

		/// <summary>
		/// The tap hint: the hand drops in from above onto the ring.
		/// </summary>
		static void Tutorial()
		{
			Transform canvas = Make.Canvas("DucklingTutorialCanvas").transform;
			DucklingTutorial hint = Make.Rect("DucklingTutorial", canvas, typeof(DucklingTutorial)).GetComponent<DucklingTutorial>();
			hint.ring = Make.Image("Ring", hint.transform).gameObject;
			hint.hand = Make.Image("Hand", hint.transform).gameObject;
			hint.hand.transform.localPosition = new Vector3(0f, 200f, 0f);
			hint.touch = Make.Image("Touch", hint.hand.transform);
		}

		/// <summary>
		/// The barriers are long thin bars swung round, which the engine's axis-aligned bounds would
		/// make wide boxes: each physics step this tests the duck's circle against each barrier
		/// collider's own turned box and sends the trigger messages as the engine would.
		/// </summary>
		class Contacts : MonoBehaviour
		{
			HashSet<Collider2D> touching = new HashSet<Collider2D>();

			void FixedUpdate()
			{
				CircleCollider2D duck = GetComponent<CircleCollider2D>();
				Vector3 scale = transform.lossyScale;
				float radius = duck.radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
				Vector2 centre = transform.TransformPoint(duck.offset);
				HashSet<Collider2D> now = new HashSet<Collider2D>();
				if (duck.enabled)
				{
					foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
					{
						if (box.enabled && box.gameObject.activeInHierarchy && box.gameObject.layer == BarrierLayer && Touches(box, centre, radius))
						{
							now.Add(box);
						}
					}
				}
				HashSet<Collider2D> before = touching;
				touching = now;
				foreach (Collider2D col in now)
				{
					if (!before.Contains(col) && gameObject.activeInHierarchy)
					{
						SendMessage("OnTriggerEnter2D", col);
					}
				}
				foreach (Collider2D col in before)
				{
					if (!now.Contains(col) && col && gameObject.activeInHierarchy)
					{
						SendMessage("OnTriggerExit2D", col);
					}
				}
			}

			static bool Touches(BoxCollider2D box, Vector2 centre, float radius)
			{
				Transform t = box.transform;
				Vector3 scale = t.lossyScale;
				if (scale.x == 0f || scale.y == 0f)
				{
					return false;
				}
				Vector3 local = Quaternion.Inverse(t.rotation) * ((Vector3)centre - t.position);
				local = new Vector3(local.x / scale.x, local.y / scale.y, 0f);
				Vector2 min = box.offset - box.size / 2f, max = box.offset + box.size / 2f;
				Vector3 closest = new Vector3(Mathf.Clamp(local.x, min.x, max.x), Mathf.Clamp(local.y, min.y, max.y), 0f);
				return ((Vector2)t.TransformPoint(closest) - centre).sqrMagnitude <= radius * radius;
			}
		}
	}
}
