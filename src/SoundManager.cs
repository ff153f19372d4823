using UnityEngine;

/// <summary>
/// Plays sound effects and the background track; music on/off, sound effects on/off and the
/// chosen track are kept in PlayerPrefs, and each change is announced through GameEvents.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public enum BACKGROUND_TRACK
    {
        TRACK_0,
        TRACK_1,
        TRACK_2,
        TRACK_3
    }

    public static SoundManager Instance;

    public static bool isMusicOn = true;
    public static bool isFXOn = true;
    public static BACKGROUND_TRACK LAST_SELECTED_BACKGROUND_TRACK;

    private const string KEY_MUSIC_ON = "key_music_on";
    private const string KEY_FX_ON = "key_fx_on";
    private const string KEY_BACKGROUND_TRACK = "key_background_track";

    [Header("Sources")]
    public AudioSource fxSource;
    public AudioSource musicSource;

    /// <summary>
    /// One clip per BACKGROUND_TRACK value, in the same order.
    /// </summary>
    [Header("Music")]
    public AudioClip[] backgroundTracks;
    public Sprite musicOnSprite;
    public Sprite musicOffSprite;

    [Header("Sounds")]
    public AudioClip sound_ButtonClick;
    public AudioClip sound_CurrencyGet;
    public AudioClip sound_NotEnoughCurrency;
    public AudioClip sound_Celebration;
    public AudioClip sound_spin_tick;
    public AudioClip sound_spin_stop;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            // A missing key means the setting was never changed, so music and sound start on.
            isMusicOn = !PlayerPrefs.HasKey(KEY_MUSIC_ON) || PlayerPrefs.GetInt(KEY_MUSIC_ON) == 1;
            isFXOn = !PlayerPrefs.HasKey(KEY_FX_ON) || PlayerPrefs.GetInt(KEY_FX_ON) == 1;
            LAST_SELECTED_BACKGROUND_TRACK = (BACKGROUND_TRACK)PlayerPrefs.GetInt(KEY_BACKGROUND_TRACK);

            PlayBackgroundTrack();
        }
    }

    public static void PlaySound(AudioClip clip)
    {
        if (isFXOn)
        {
            Instance.fxSource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Plays a scene's own looping or long source from its start.
    /// </summary>
    public void PlaySound(AudioSource source)
    {
        if (isFXOn)
        {
            source.Play();
        }
    }

    public static void PlayButtonSound()
    {
        PlaySound(Instance.sound_ButtonClick);
    }

    public static void ToggleMusic()
    {
        isMusicOn = !isMusicOn;
        PlayerPrefs.SetInt(KEY_MUSIC_ON, isMusicOn ? 1 : 0);

        Instance.PlayBackgroundTrack();

        GameEvents.OnMusicToggled();
    }

    public static void ToggleFX()
    {
        isFXOn = !isFXOn;
        PlayerPrefs.SetInt(KEY_FX_ON, isFXOn ? 1 : 0);

        GameEvents.OnFXToggled();
    }

    public static void ChangeBackgroundTrack(BACKGROUND_TRACK track)
    {
        LAST_SELECTED_BACKGROUND_TRACK = track;
        PlayerPrefs.SetInt(KEY_BACKGROUND_TRACK, (int)track);

        Instance.PlayBackgroundTrack();

        GameEvents.OnBackgroundTrackChanged(track);
    }

    /// <summary>
    /// Starts the selected track when music is on, and stops the music otherwise.
    /// </summary>
    private void PlayBackgroundTrack()
    {
        musicSource.Stop();

        if (isMusicOn)
        {
            musicSource.clip = backgroundTracks[(int)LAST_SELECTED_BACKGROUND_TRACK];
            musicSource.Play();
        }
    }
}
