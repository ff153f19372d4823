/*
 * Builds the object tree that outlives scene loads, and sets each manager's fields in place of a
 * scene file's values. The root is made with a null parent, so Make keeps it inactive in its
 * pending list. Children made under it are active themselves but run nothing until Host.Boot calls
 * Make.Activate, so every Awake sees the fields set here. Popups.Build and Characters.Build add
 * the pop-ups and the character inventory under the same root.
 */
using KochavaAnalytics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// What lives across scenes: one root with the project's DontDestroy component, holding the
	/// camera, event system, navigation fade panel, localization, timer, sound, pop-ups, store events,
	/// ads and analytics.
	/// </summary>
	public static class Lasting
	{
		public static void Build()
		{
			// The only pending root of this method; every object made after it hangs somewhere
			// below it.
			Transform root = Make.Object("DontDestroy", null, typeof(DontDestroy)).transform;

			Camera camera = Make.Object<Camera>("Main Camera", root);
			// The MainCamera tag lets Camera.main find it; at z -10 it looks toward the z 0 plane
			// with an orthographic half-height of 5 units.
			camera.tag = "MainCamera";
			camera.orthographic = true;
			camera.orthographicSize = 5f;
			camera.transform.position = new Vector3(0f, 0f, -10f);

			Make.Object("EventSystem", root, typeof(EventSystem));

			Localize localize = Make.Object<Localize>("Localize", root);
			Make.Object("Timer", root, typeof(Timer));

			Navigation navigation = Make.Object<Navigation>("Navigation", root);
			Canvas fadeCanvas = Make.Canvas("LoadingCanvas", navigation.transform);
			// Alpha 0, so the panel starts invisible.
			Image loadingPanel = Make.Image("LoadingPanel", fadeCanvas.transform, new Color(0f, 0f, 0f, 0f));
			// Make.Set looks the field up by name through the type and then its base types.
			Make.Set(navigation, "loadingPanel", loadingPanel);

			SoundManager sound = Make.Object<SoundManager>("SoundManager", root);
			// Two sources on one object, effects first and music second; only the music one loops.
			sound.fxSource = sound.gameObject.AddComponent<AudioSource>();
			sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
			sound.musicSource.loop = true;
			sound.backgroundTracks = new[] { Make.Clip("track_0"), Make.Clip("track_1"), Make.Clip("track_2"), Make.Clip("track_3") };
			sound.sound_ButtonClick = Make.Clip("button_click");
			sound.sound_CurrencyGet = Make.Clip("currency_get");
			sound.sound_NotEnoughCurrency = Make.Clip("not_enough_currency");
			sound.sound_Celebration = Make.Clip("celebration");
			sound.sound_spin_tick = Make.Clip("spin_tick");
			sound.sound_spin_stop = Make.Clip("spin_stop");
			sound.musicOnSprite = Make.Sprite("music_on");
			sound.musicOffSprite = Make.Sprite("music_off");

			VibrationManager vibration = Make.Object<VibrationManager>("VibrationManager", root);
			vibration.vibrationOnSprite = Make.Sprite("vibration_on");
			vibration.vibrationOffSprite = Make.Sprite("vibration_off");
			vibration.vibrationActiveColor = Color.white;
			vibration.vibrationDeactiveColor = Color.gray;

			Make.Object("ChallengerManager", root, typeof(ChallengerManager));
			Make.Object("GiftManager", root, typeof(GiftManager));

			Popups.Build(root);
			Characters.Build(root);

			Make.Object("CrossPromotion", root, typeof(CrossPromotion));
			Make.Object("IAPStoreEvents", root, typeof(IAPStoreEvents));

			// AppLovin calls back by this object's name.
			GameObject ads = Make.Object("AdManager", root, typeof(AdManager), typeof(AdExpert), typeof(UnityAds), typeof(AppLovinAds), typeof(AdmobAd), typeof(RequestAdConfig));
			AdManager adManager = ads.GetComponent<AdManager>();
			adManager.unityAds = ads.GetComponent<UnityAds>();
			adManager.appLovinAds = ads.GetComponent<AppLovinAds>();
			adManager.admobAd = ads.GetComponent<AdmobAd>();

			Make.Object("Analytics", root, typeof(AnalyticsTrackerService), typeof(AnalyticsService));
		}
	}
}
