using UnityEngine;

/// <summary>
/// Holds the Menu scene's views; Instance reads as null in other scenes, once the Menu scene's
/// objects are destroyed.
/// </summary>
public class ViewManager : MonoBehaviour
{
    public static ViewManager Instance;

    public SettingsView settingsView;
    public LanguageView languageView;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
