using System.Reflection;
using Nail_It;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Nail It, on the common part: the pin board (pools of pins, bottles, bulbs, spikes, stars,
	/// power-ups and a life, entering at x -6 and sliding right to the end trigger at x 5.5), two
	/// SHUFFLE rows, the hammer over x 1.5 (its head 2 above the items until a swing brings it
	/// down; the tutorial collider below it), its shadow, broken and life art, the level tables
	/// and the game's buttons (NailItBack, NailItBonusRound, NailItRevival, NailItPause).
	/// </summary>
	public static class NailItScene
	{
		public const float HammerX = 1.5f;
		const float HeadUp = 2f;
		const float HeadDown = 0.3f;
		const int Hammers = 10;
		static bool swingRegistered;

		[SceneBuilder(Scenes.NailIt)]
		public static void Build()
		{
			GameSceneCommon.Build(GameMode.NAIL_IT);
			GameSceneCommon.Camera.orthographicSize = 5f;
			RegisterSwing();

			GameObject game = Make.Object("NailIt", null, typeof(NailItSoundClips), typeof(NailItScoreHandler), typeof(NailItManager),
				typeof(NailItLevelManager), typeof(NailItPlatformManager), typeof(NailItButtons));
			NailItSoundClips clips = game.GetComponent<NailItSoundClips>();
			foreach (FieldInfo field in typeof(NailItSoundClips).GetFields())
			{
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(clips, Make.Clip(field.Name));
				}
			}
			Levels(game.GetComponent<NailItLevelManager>());

			NailItPinManager pins = Make.Object<NailItPinManager>("NailItBoard");
			Transform board = pins.transform;
			pins.particleColor = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.6f, 0.9f) };
			pins.starParticle = Make.Prefab("StarParticle", typeof(ParticleSystem));
			pins.lifeParticle = Make.Prefab("LifeParticle", typeof(ParticleSystem));
			pins.pwParticle = Make.Prefab("PowerupParticle", typeof(ParticleSystem));
			pins.bombExplosion = Make.Inactive("BombExplosion", board, typeof(ParticleSystem));
			NailItEnd end = Make.Object<NailItEnd>("End", board);
			end.transform.localPosition = new Vector3(5.5f, 0f, 0f);
			Trigger(end.gameObject, new Vector3(0.5f, 2f, 1f));
			end.cameraOb = GameSceneCommon.Camera.gameObject;
			pins.end = end.gameObject;
			// Enough of each for a full board: items minGap apart from spawnX to leaveX.
			int onBoard = (int)((pins.leaveX - pins.spawnX) / pins.minGap) + 1;
			for (int i = 0; i < onBoard; i++)
			{
				pins.pinList.Add(Item("Pin", board, 15, Tags.Pin));
				pins.bottleList.Add(Glass(Item("Bottle", board, 15, Tags.Bottle)));
				pins.bulbList.Add(Glass(Item("Bulb", board, 15, Tags.Bulb)));
			}
			for (int i = 0; i < 2; i++)
			{
				pins.spikesList.Add(Item("Spikes", board, 16));
				pins.starList.Add(Item("Star", board, 17));
				pins.pwList.Add(Item("Powerup", board, 19));
			}
			pins.lifeList.Add(Item("Life", board, 21));

			NailItPlatformManager platforms = game.GetComponent<NailItPlatformManager>();
			platforms.platforms = new System.Collections.Generic.List<NailItHorizontalItemList>();
			Transform rows = Make.Object("Rows", board).transform;
			for (int i = 0; i < 2; i++)
			{
				platforms.platforms.Add(Row("Row" + i, rows, i));
			}

			Hammer(Make.Object("HammerHolder").transform);

			NailItButtons buttons = game.GetComponent<NailItButtons>();
			Transform canvas = Make.Canvas("NailItCanvas").transform;
			Make.Button("NailItBack", canvas, buttons.PlaySound, buttons.Back);
			Make.Button("NailItBonusRound", canvas, buttons.PlaySound, buttons.PlayBonusRound);
			Make.Button("NailItRevival", canvas, buttons.PlaySound, buttons.DoRevival);
			Make.Button("NailItPause", canvas, buttons.PlaySound, buttons.PauseGame);
		}

		/// <summary>
		/// The hammer's swing clip: on "isToHit" the head comes down onto the items, CheckHit is the
		/// clip's event at the bottom of the swing, then the head goes back up. Events are global, so
		/// they are registered once.
		/// </summary>
		static void RegisterSwing()
		{
			if (swingRegistered)
			{
				return;
			}
			swingRegistered = true;
			Animator.AddEvent("isToHit", "SwingDown", 0f);
			Animator.AddEvent("isToHit", "CheckHit", 0.1f);
			Animator.AddEvent("isToHit", "SwingUp", 0.15f);
		}

		/// <summary>
		/// The holder (parent, drifting in KeepRotation) carries the hammer and the tutorial collider.
		/// The hammer: models (child 0), head with the striking trigger (child 1), big hammer
		/// (child 2); a kinematic body so its triggers meet the items.
		/// </summary>
		static void Hammer(Transform holder)
		{
			holder.position = new Vector3(HammerX, 0f, 0f);
			NailItHammer hammer = Make.Object("Hammer", holder, typeof(Animator), typeof(Rigidbody), typeof(Swing), typeof(NailItHammer)).GetComponent<NailItHammer>();
			hammer.GetComponent<Rigidbody>().isKinematic = true;
			hammer.hammerAnimator = hammer.GetComponent<Animator>();
			Transform models = Make.Object("Models", hammer.transform).transform;
			Transform head = Make.Object("Head", hammer.transform).transform;
			head.localPosition = new Vector3(0f, HeadUp, 0f);
			head.localScale = new Vector3(0.7f, 0.55f, 0.85f);
			Trigger(head.gameObject, new Vector3(1.2f, 1.1f, 1.2f));
			Make.Inactive("BigHammer", hammer.transform);

			hammer.shadow = Make.Object("Shadow");
			hammer.shadow.transform.position = new Vector3(HammerX, -0.5f, 0f);
			hammer.shadow.transform.localScale = new Vector3(5f, 5f, 1f);
			for (int i = 0; i < Hammers; i++)
			{
				Make.Object("Hammer" + i, models, typeof(MeshRenderer));
				Make.Object("Shadow" + i, hammer.shadow.transform, typeof(SpriteRenderer));
			}

			Trigger(Make.Object<NailItTutorialCollider>("TutorialCollider", holder).gameObject, new Vector3(0.8f, 1f, 1f));

			Transform art = Make.Object("NailItArt").transform;

			hammer.hitParticle = Make.Inactive("HitParticle", art, typeof(ParticleSystem));
			hammer.brokenSprite = Make.Inactive("BrokenSprite", art, typeof(SpriteRenderer));
			hammer.celebrationParticleObj = Make.Inactive("CelebrationParticle", art, typeof(ParticleSystem));
			hammer.pe = Make.Inactive("BrokenHammerEffect", art, typeof(NailItParticleEffects)).GetComponent<NailItParticleEffects>();
			Make.Object("Burst", hammer.pe.transform, typeof(ParticleSystem));
			hammer.cameraOb = GameSceneCommon.Camera.gameObject;

			Transform canvas = Make.Canvas("NailItHammerCanvas").transform;
			hammer.whackBroken = Make.Rect("WhackBroken", canvas);
			Make.Image("Image", Make.Rect("Holder", hammer.whackBroken));
			hammer.whackBroken.gameObject.SetActive(false);
			hammer.lifeUI = Make.Rect("LifeUI", canvas, typeof(Image), typeof(Animator), typeof(NailItZoomAnim)).gameObject;
			hammer.lifeUI.SetActive(false);
		}

		/// <summary>
		/// A pooled item (inactive) on the board's line: a layer, a trigger box, a kinematic body,
		/// a material and its model as child 0.
		/// </summary>
		static GameObject Item(string name, Transform parent, int layer, Tags? tag = null)
		{
			GameObject item = Make.Object(name, parent, typeof(Rigidbody), typeof(MeshRenderer));
			item.GetComponent<MeshRenderer>().sharedMaterial = Make.Material(name);
			item.layer = layer;
			item.GetComponent<Rigidbody>().isKinematic = true;
			Trigger(item, new Vector3(0.4f, 0.6f, 0.4f));
			if (tag.HasValue)
			{
				item.AddComponent<NailItTagManager>().tagType = tag.Value;
			}
			Make.Object("Model", item.transform, typeof(MeshRenderer));
			item.SetActive(false);
			return item;
		}

		/// <summary>
		/// A bottle or bulb: the whole glass (child 0) and the broken one (child 1, with its shards).
		/// </summary>
		static GameObject Glass(GameObject item)
		{
			Make.Object("Shards", Make.Inactive("Broken", item.transform).transform, typeof(MeshRenderer));
			return item;
		}

		/// <summary>
		/// A SHUFFLE row of three slots, queued behind the one before it by (-1.2, 0, 2).
		/// </summary>
		static NailItHorizontalItemList Row(string name, Transform parent, int index)
		{
			NailItHorizontalItemList row = Make.Object<NailItHorizontalItemList>(name, parent);
			row.transform.localPosition = new Vector3(-1.2f * index, 0f, 2f * index);
			for (int i = 0; i < 3; i++)
			{
				NailItSinglePlatform slot = Make.Object<NailItSinglePlatform>("Slot" + i, row.transform);
				slot.pin = Item("Pin", slot.transform, 15, Tags.Pin);
				slot.tnt = Make.Inactive("Tnt", slot.transform);
				slot.life = Make.Inactive("Life", slot.transform);
				slot.star = Make.Inactive("Star", slot.transform);
				slot.powerup = Make.Inactive("Powerup", slot.transform);
				slot.crossyPlatform = Make.Object("CrossyPlatform", slot.transform).transform;
				Make.Object("Platform0", slot.crossyPlatform);
				slot.broken = Make.Object<SpriteRenderer>("Broken", slot.transform);
			}
			return row;
		}

		static void Trigger(GameObject go, Vector3 size)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = size;
		}

		/// <summary>
		/// 12 levels a type: the modes in turn (DEFAULT, BOTTLE, BULB, COLOR, VANISH, SHUFFLE, MIX),
		/// targets 3+i (easy), 8+i, 15+2i.
		/// </summary>
		static void Levels(NailItLevelManager levels)
		{
			FinalGameMode[] modes = { FinalGameMode.DEFAULT, FinalGameMode.BOTTLE, FinalGameMode.BULB, FinalGameMode.COLOR, FinalGameMode.VANISH, FinalGameMode.SHUFFLE, FinalGameMode.MIX };
			levels.easyLevels = new NailItLevel[12];
			levels.mediumLevels = new NailItLevel[12];
			levels.hardLevels = new NailItLevel[12];
			for (int i = 0; i < 12; i++)
			{
				levels.easyLevels[i] = new NailItLevel { gameMode = modes[i % modes.Length], score = 3 + i };
				levels.mediumLevels[i] = new NailItLevel { gameMode = modes[(i + 2) % modes.Length], score = 8 + i };
				levels.hardLevels[i] = new NailItLevel { gameMode = modes[(i + 4) % modes.Length], score = 15 + 2 * i };
			}
		}

		/// <summary>
		/// Plays the hammer's swing clip, which the engine stand-in lacks: its SwingDown and SwingUp
		/// events bring the head (child 1) down onto the items and back up.
		/// </summary>
		class Swing : MonoBehaviour
		{
			void SwingDown()
			{
				transform.GetChild(1).localPosition = new Vector3(0f, HeadDown, 0f);
			}

			void SwingUp()
			{
				transform.GetChild(1).localPosition = new Vector3(0f, HeadUp, 0f);
			}
		}
	}
}
