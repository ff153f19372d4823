using Tunnel;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Tunnel, on the common part: the player (a pivot on the tunnel's axis with its body R below
	/// it), the camera rig that rolls with it, the platform manager with three segment prefabs
	/// (blocks, pillars, a circle), the colour-cycling background and the game's singletons.
	/// Hazards and coins are axis-aligned boxes around the tunnel wall.
	/// </summary>
	public static class TunnelScene
	{
		public const float R = 4f, Size = 20f;

		[SceneBuilder(Scenes.Tunnel)]
		public static void Build()
		{
			GameSceneCommon.Build(GameMode.TUNNEL);
			foreach (ItemInfo item in Characters.Items(GameMode.TUNNEL))
			{
				if (item.item.GetComponent<TunnelPlayerInfo>() == null)
				{
					item.item.AddComponent<TunnelPlayerInfo>().bodyMaterial = Make.Material(item.storeId + "_material");
				}
			}

			Make.Object("LayerMatrix", null, typeof(TunnelSetLayerMatrix));
			TunnelColorBank colors = Make.Object<TunnelColorBank>("ColorBank");
			colors.colors = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.5f, 0.9f), new Color(0.3f, 0.8f, 0.4f), new Color(0.9f, 0.8f, 0.2f) };
			TunnelSoundClips clips = Make.Object<TunnelSoundClips>("SoundClips");
			clips.pillerObstacle = Make.Clip("piller_obstacle");
			Make.Object("GamePlay", null, typeof(TunnelGamePlay), typeof(TunnelPlayerSpawner));

			Player();

			TunnelCameraService rig = Make.Object<TunnelCameraService>("CameraRig");
			rig.mainCamera = Make.Object<Camera>("Camera", rig.transform);
			rig.mainCamTransform = rig.mainCamera.transform;
			rig.initialPosition = new Vector3(0f, -2f, -8f);
			rig.moveDownPosition = new Vector3(0f, -2.5f, -8f);
			rig.mainCamTransform.localPosition = rig.initialPosition;
			Canvas canvas = Make.Canvas("TunnelCanvas");
			rig.flashPanel = Make.Image("FlashPanel", canvas.transform, Color.white);
			rig.redFlashPanel = Make.Image("RedFlashPanel", canvas.transform, new Color(1f, 0f, 0f, 0.5f));
			rig.flashPanel.gameObject.SetActive(false);
			rig.redFlashPanel.gameObject.SetActive(false);
			TunnelColorChanger background = Make.Rect("Background", canvas.transform, typeof(TunnelColorChanger)).GetComponent<TunnelColorChanger>();
			background.image = Make.Image("Image", background.transform);

			TunnelPlatformManager platforms = Make.Object<TunnelPlatformManager>("PlatformManager");
			platforms.transform.position = new Vector3(0f, 0f, 5f);
			platforms.spawnDistance = Size;
			platforms.platformObstacleSetPrefabs = new[] { Blocks(), Pillars(), Circle() };
		}

		static void Player()
		{
			TunnelPlayer player = Make.Object<TunnelPlayer>("Player");
			player.gameObject.layer = TunnelLayers.PLAYER;
			Rigidbody rb = player.gameObject.AddComponent<Rigidbody>();
			rb.isKinematic = true;
			rb.useGravity = false;
			player.meshRenderer = Make.Object<MeshRenderer>("Body", player.transform);
			player.meshRenderer.gameObject.layer = TunnelLayers.PLAYER;
			player.meshRenderer.transform.localPosition = new Vector3(0f, -R, 0f);
			player.meshRenderer.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			player.destroyParticleSystem = Make.Object("DestroyEffect", player.transform, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<ParticleSystem>();
		}

		/// <summary>
		/// A segment prefab Size long from its start, with a coin lane at the bottom, left and right
		/// of the wall.
		/// </summary>
		static TunnelPlatformObstacleSet Segment(string name)
		{
			TunnelPlatformObstacleSet set = Make.Prefab(name, typeof(TunnelPlatformObstacleSet)).GetComponent<TunnelPlatformObstacleSet>();
			set.size = Size;
			set.coinLanes = new TunnelCoinLane[3];
			for (int l = 0; l < 3; l++)
			{
				float angle = (l - 1) * 90f * Mathf.Deg2Rad;
				TunnelCoinLane lane = Make.Object<TunnelCoinLane>("CoinLane" + l, set.transform);
				lane.coins = new GameObject[4];
				for (int c = 0; c < lane.coins.Length; c++)
				{
					lane.coins[c] = Make.Box("Coin" + c, lane.transform, TunnelLayers.RUBY, new Vector3(R * Mathf.Sin(angle), -R * Mathf.Cos(angle), 2f + 4f * c), Vector3.one);
				}
				set.coinLanes[l] = lane;
			}
			return set;
		}

		/// <summary>
		/// A wall across the lower half of the tunnel.
		/// </summary>
		static GameObject Blocks()
		{
			TunnelPlatformObstacleSet set = Segment("Blocks");
			Make.Box("Block", set.transform, TunnelLayers.OBSTACLE, new Vector3(0f, -3f, 18f), new Vector3(10f, 4f, 1f));
			return set.gameObject;
		}

		/// <summary>
		/// Two pillars at the wall, upper right and (turned half round) lower left.
		/// </summary>
		static GameObject Pillars()
		{
			TunnelPlatformObstacleSet set = Segment("Pillars");
			for (int i = 0; i < 2; i++)
			{
				Transform holder = Make.Object("PillarHolder" + i, set.transform).transform;
				holder.localPosition = new Vector3(0f, 0f, 18f);
				holder.localRotation = Quaternion.Euler(0f, 0f, 180f * i);
				TunnelPillerObstacle pillar = Make.Object<TunnelPillerObstacle>("Pillar", holder);
				pillar.anim = pillar.gameObject.AddComponent<Animator>();
				Make.Box("Body", pillar.transform, TunnelLayers.OBSTACLE, Vector3.zero, new Vector3(3f, 3f, 1f));
			}
			return set.gameObject;
		}

		/// <summary>
		/// A circle whose rim closes the top and whose body closes the left of the tunnel.
		/// </summary>
		static GameObject Circle()
		{
			TunnelPlatformObstacleSet set = Segment("Circle");
			TunnelCircleObstacle circle = Make.Object<TunnelCircleObstacle>("CircleObstacle", set.transform);
			circle.transform.localPosition = new Vector3(0f, 0f, 18f);
			circle.anim = circle.gameObject.AddComponent<Animator>();
			Make.Box("Rim", circle.transform, TunnelLayers.CIRCLE_OBSTACLE, new Vector3(0f, 3f, 0f), new Vector3(10f, 4f, 1f));
			Make.Box("Body", circle.transform, TunnelLayers.CIRCLE_OBSTACLE_BODY, new Vector3(-3f, 0f, 0f), new Vector3(4f, 10f, 1f));
			return set.gameObject;
		}
	}
}
