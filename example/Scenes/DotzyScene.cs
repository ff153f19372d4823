using Dotzy;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The Dotzy scene: the ball rig under CircleManager (circle-1 the pivot at the start, circle-2
	/// 1.5 above it), the target prefab with a shadow for each ball, gem, clock and shield pick-ups,
	/// the spike, the screen-edge walls, two board layouts (the second with a shield spot and a
	/// moving spike), the tutorial markers, and the timer HUD.
	/// Layers: circle-1 16, circle-2 17, their shadows 18 and 19; each ball meets only its own shadow.
	/// The 2D layer matrix other game scenes leave behind is reset first with the one named for
	/// Dotzy (MadHeadLayerManager.IgnoreLayerCollisionsDotzy, which leaves layers above 15 free).
	/// </summary>
	public static class DotzyScene
	{
		public const int Ball1Layer = 16, Ball2Layer = 17, Shadow1Layer = 18, Shadow2Layer = 19;
		public const float BallDistance = 1.5f;

		[SceneBuilder(Scenes.Dotzy)]
		public static void Build()
		{
			InternalViewManager views = Common();
			Madhead.MadHeadLayerManager.IgnoreLayerCollisionsDotzy();
			Physics2D.IgnoreLayerCollision(Ball1Layer, Shadow2Layer);
			Physics2D.IgnoreLayerCollision(Ball2Layer, Shadow1Layer);

			DotzySoundClips clips = Make.Object<DotzySoundClips>("DotzySoundClips");
			clips.clockTick = Make.Clip("clock_tick");
			clips.bellSound = Make.Clip("bell");
			clips.targetCollect = Make.Clip("target_collect");
			clips.stepSound = Make.Clip("step");
			clips.shieldCollect = Make.Clip("shield_collect");
			clips.timeCollect = Make.Clip("time_collect");
			clips.wallHit = Make.Clip("wall_hit");
			clips.shieldBroken = Make.Clip("shield_broken");
			clips.spikeHit = Make.Clip("spike_hit");

			StoreSprites store = Make.Object<StoreSprites>("StoreSprites");
			store.sawColor = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.3f, 0.9f) };
			Make.Object<ManagerDotzy>("ManagerDotzy");

			DotzyLevelManager levels = Make.Object<DotzyLevelManager>("DotzyLevelManager");
			CircleManager circles = Make.Object("CircleManager", null, typeof(Rigidbody2D), typeof(CircleManager)).GetComponent<CircleManager>();
			circles.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

			Hud(circles, levels, views.gameView.canvas.transform);
			circles.tapHand = views.tutorialView.tutorialHandRect.gameObject;
			ButtonsDotzy buttons = Make.Object<ButtonsDotzy>("ButtonsDotzy");
			Make.Button("DotzyTutorial", views.menuView.canvas.transform, buttons.PlaySound, buttons.Tutorial);
			Make.Button("Restart", views.gameView.canvas.transform, buttons.PlaySound, circles.Restart);
			Balls(circles);
			Board(circles);
			levels.levels = new[] { Layout("Layout1", false), Layout("Layout2", true) };

			foreach (AllignScreenEdge.ScreenEdge edge in System.Enum.GetValues(typeof(AllignScreenEdge.ScreenEdge)))
			{
				GameObject wall = Make.Object("Wall" + edge, null, typeof(BoxCollider2D), typeof(DotzyTagManager), typeof(AllignScreenEdge));
				wall.GetComponent<BoxCollider2D>().isTrigger = true;
				bool side = edge == AllignScreenEdge.ScreenEdge.Left || edge == AllignScreenEdge.ScreenEdge.Right;
				wall.GetComponent<BoxCollider2D>().size = side ? new Vector2(0.4f, 12f) : new Vector2(7f, 0.4f);
				wall.GetComponent<DotzyTagManager>().tagType = Dotzy.Tags.Border;
				wall.GetComponent<AllignScreenEdge>().se = edge;
			}
		}

		/// <summary>
		/// Each Dotzy character item shows its ball image, the skin both balls wear.
		/// </summary>
		static InternalViewManager Common()
		{
			InternalViewManager views = GameSceneCommon.Build(GameMode.DOTZY);
			foreach (ItemInfo item in Characters.Items(GameMode.DOTZY))
			{
				if (item.item.GetComponent<ItemInfoDotzy>() == null)
				{
					ItemInfoDotzy ball = item.item.AddComponent<ItemInfoDotzy>();
					ball.ballImage = item.item.GetComponent<Image>();
					ball.ballImage.sprite = Make.Sprite("dotzy_ball_" + item.index);
				}
			}
			return views;
		}

		static void Hud(CircleManager circles, DotzyLevelManager levels, Transform canvas)
		{
			circles.bar = Make.Image("Bar", canvas, new Color(0.2f, 0.2f, 0.2f));
			circles.timer = Make.Image("Timer", circles.bar.transform, new Color(0.3f, 0.9f, 0.5f));
			circles.timer.fillAmount = 1f;
			circles.fan = Make.Image("Fan", canvas).transform;
			circles.timerParticle = Make.Rect("TimerParticle", circles.timer.transform, typeof(ParticleSystem)).gameObject;
			circles.timerParticleRev = Make.Rect("TimerParticleRev", circles.timer.transform, typeof(ParticleSystem)).gameObject;
			circles.timerParticleRev.SetActive(false);

			levels.starUI = Make.Rect("StarUI", canvas).gameObject;
			Make.Image("StarIcon", levels.starUI.transform);
			levels.levelPopup = Make.Rect("LevelPopup", canvas).gameObject;
			Make.Image("Shade", levels.levelPopup.transform, new Color(0f, 0f, 0f, 0.5f));
			Make.Text("TimeUp", Make.Rect("Holder", levels.levelPopup.transform), "TIME UP");
			levels.levelPopup.SetActive(false);
		}

		/// <summary>
		/// The rig (CircleManager's child 0, at half scale, so the spike CircleManager puts 2.5 to
		/// 3.5 from it never lands on the pivot) holds circle-1, which Start places at (0, -3) in
		/// it and hides until play; circle-2 sits BallDistance above it. Each ball has a shield
		/// follower.
		/// </summary>
		static void Balls(CircleManager circles)
		{
			Transform rig = Make.Object("Rig", circles.transform).transform;
			rig.localScale = new Vector3(0.5f, 0.5f, 1f);
			circles.circle1 = Ball("circle-1", rig, new Vector3(0f, -3f, 0f), Ball1Layer);
			Make.Object("Glow", circles.circle1, typeof(SpriteRenderer));
			circles.circle2 = Ball("circle-2", rig, new Vector3(0f, -3f + 2f * BallDistance, 0f), Ball2Layer);
			circles.shield1 = Make.Object("Shield1", circles.transform, typeof(SpriteRenderer));
			circles.shield2 = Make.Object("Shield2", circles.transform, typeof(SpriteRenderer));
			circles.shield1.SetActive(false);
			circles.shield2.SetActive(false);
			circles.explosion = Make.Object("Explosion", circles.transform, typeof(ParticleSystem));
			circles.explosion.SetActive(false);
		}

		static Transform Ball(string name, Transform rig, Vector3 position, int layer)
		{
			GameObject ball = Make.Object(name, rig, typeof(SpriteRenderer), typeof(CircleCollider2D));
			ball.layer = layer;
			ball.transform.localPosition = position;
			ball.transform.localScale = new Vector3(2f, 2f, 1f);
			ball.GetComponent<CircleCollider2D>().radius = 0.3f;
			ball.GetComponent<CircleCollider2D>().isTrigger = true;
			return ball.transform;
		}

		/// <summary>
		/// Templates (inactive) under board roots at the origin, so the world positions
		/// CircleManager assigns as local ones hold: the target prefab "twocircleshadow" (the
		/// tutorial's own target, its shadows where circle-1 starts and a quarter turn to its left),
		/// the pick-ups, the spike and the tutorial markers.
		/// </summary>
		static void Board(CircleManager circles)
		{
			Transform targets = Make.Object("Targets").transform;
			GameObject prefab = Make.Object("twocircleshadow", targets, typeof(ShadowCircle));
			Transform pair = Make.Object("Pair", prefab.transform, typeof(SpriteRenderer)).transform;
			pair.localPosition = new Vector3(-BallDistance / 2f, -1f, 0f);
			ShadowCircle shadow = prefab.GetComponent<ShadowCircle>();
			shadow.circle1 = Shadow("Shadow1", pair, BallDistance / 2f, Dotzy.Tags.Circle_1_Shadow, Shadow1Layer);
			shadow.circle2 = Shadow("Shadow2", pair, -BallDistance / 2f, Dotzy.Tags.Circle_2_Shadow, Shadow2Layer);
			prefab.SetActive(false);
			circles.prefabObject = prefab;

			Transform pickups = Make.Object("Pickups").transform;
			circles.star = Pickup("Gem", pickups, Dotzy.Tags.Star);
			circles.clock = Pickup("Clock", pickups, Dotzy.Tags.Clock);
			circles.shieldUI = Pickup("ShieldPickup", pickups, Dotzy.Tags.Shield);
			circles.obs1 = Make.Object("Spike", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DotzyTagManager));
			circles.obs1.GetComponent<BoxCollider2D>().isTrigger = true;
			circles.obs1.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			circles.obs1.GetComponent<DotzyTagManager>().tagType = Dotzy.Tags.Spike;
			circles.obs1.transform.position = new Vector3(0f, 10f, 0f);
			circles.obSprites = new[] { Make.Sprite("ob_0"), Make.Sprite("ob_1"), Make.Sprite("ob_2") };
			circles.barColor = new[] { new Color(0.9f, 0.4f, 0.4f), new Color(0.4f, 0.6f, 0.9f), new Color(0.5f, 0.8f, 0.4f) };
			circles.bgColor = circles.barColor;

			// Tutorial: markers tut-1..tut-5 (children 0 to 4), hints for tut-4 and tut-5 (5, 6).
			// tut-1 stops circle-2 on its shadow.
			circles.tutorialObj = Make.Object("Tutorial");
			Vector3[] marks = { new Vector3(-BallDistance, -1f, 0f), new Vector3(0f, -2.5f, 0f), new Vector3(BallDistance, -1f, 0f), new Vector3(-1f, 2.5f, 0f), new Vector3(1f, 2.5f, 0f) };
			for (int i = 0; i < marks.Length; i++)
			{
				GameObject mark = Make.Object("tut-" + (i + 1), circles.tutorialObj.transform, typeof(CircleCollider2D), typeof(DotzyTagManager));
				mark.transform.position = marks[i];
				mark.GetComponent<CircleCollider2D>().radius = 0.1f;
				mark.GetComponent<CircleCollider2D>().isTrigger = true;
				mark.GetComponent<DotzyTagManager>().tagType = Dotzy.Tags.Tutorial;
			}
			Make.Object("hint-4", circles.tutorialObj.transform, typeof(SpriteRenderer)).SetActive(false);
			Make.Object("hint-5", circles.tutorialObj.transform, typeof(SpriteRenderer)).SetActive(false);
		}

		static GameObject Shadow(string name, Transform pair, float x, Dotzy.Tags tag, int layer)
		{
			GameObject shadow = Make.Object(name, pair, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(DotzyTagManager));
			shadow.layer = layer;
			shadow.transform.localPosition = new Vector3(x, 0f, 0f);
			shadow.GetComponent<CircleCollider2D>().radius = 0.2f;
			shadow.GetComponent<CircleCollider2D>().isTrigger = true;
			shadow.GetComponent<DotzyTagManager>().tagType = tag;
			return Make.Object("Skin", shadow.transform, typeof(SpriteRenderer));
		}

		static GameObject Pickup(string name, Transform parent, Dotzy.Tags tag)
		{
			GameObject pickup = Make.Object(name, parent, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(DotzyTagManager));
			pickup.GetComponent<CircleCollider2D>().radius = 0.25f;
			pickup.GetComponent<CircleCollider2D>().isTrigger = true;
			pickup.GetComponent<DotzyTagManager>().tagType = tag;
			pickup.SetActive(false);
			return pickup;
		}

		/// <summary>
		/// A board layout: the rig starts at (0, 0.5), so circle-1 at (0, -1); target spots within
		/// the balls' reach, gem spots above it; the second layout has a shield spot and a saw
		/// moving across the top.
		/// </summary>
		static DotzyLevel Layout(string name, bool extras)
		{
			DotzyLevel level = Make.Object<DotzyLevel>(name);
			level.startPoint = Point("Start", level.transform, new Vector3(0f, 0.5f, 0f));
			level.targetPoints = new[] { Point("Target1", level.transform, new Vector3(-1f, -2f, 0f)), Point("Target2", level.transform, new Vector3(1f, -0.5f, 0f)), Point("Target3", level.transform, new Vector3(0f, 1.5f, 0f)) };
			level.starPoints = new[] { Point("Star1", level.transform, new Vector3(-1.5f, 3f, 0f)), Point("Star2", level.transform, new Vector3(1.5f, 3.5f, 0f)) };
			level.shieldPoints = extras ? new[] { Point("Shield", level.transform, new Vector3(0f, 3f, 0f)) } : new Transform[0];
			level.movingSpikes = new MovingSpike[0];
			if (extras)
			{
				MovingSpike saw = Make.Object("Saw", level.transform, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(MovingSpike)).GetComponent<MovingSpike>();
				saw.GetComponent<CircleCollider2D>().radius = 0.3f;
				saw.GetComponent<CircleCollider2D>().isTrigger = true;
				saw.spike = saw.gameObject;
				saw.pos1 = Point("Pos1", level.transform, new Vector3(-2f, 4f, 0f));
				saw.pos2 = Point("Pos2", level.transform, new Vector3(2f, 4f, 0f));
				level.movingSpikes = new[] { saw };
			}
			return level;
		}

		static Transform Point(string name, Transform parent, Vector3 position)
		{
			Transform point = Make.Object(name, parent).transform;
			point.localPosition = position;
			return point;
		}
	}
}
