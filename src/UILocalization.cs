/*
 * Keeps a UI Text in the current language. It resolves a key from the object's name or from
 * textToLocalize and writes the text on enable and at Start. It rewrites the text whenever
 * Localize.OnLanguageChanged fires while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILocalization : MonoBehaviour 
{
	public LocalizationType localizationType;


	[Tooltip("Use this then LocalizationType TextFieldName is selected")]
	public string textToLocalize;
    private Text text;

    void Awake()
    {
        // Cached in Awake, which runs before OnEnable, so ChangeText can use it on the first
        // enable.
        text = gameObject.GetComponent<Text>();
    }

    void OnEnable()
    {
        // The handler is added even when Localize.Instance is missing, so a later language change
        // still updates the text.
        Localize.OnLanguageChanged += ChangeText;

        if (Localize.Instance != null)
        {
            ChangeText();
        }
    }

    void OnDisable()
    {
        Localize.OnLanguageChanged -= ChangeText;
    }

    void Start () 
	{
		if(Localize.Instance != null)
		{
			ChangeText ();
		}

	}


	// Changes the text of the component based on the inspector choice
	void ChangeText()
	{
		// Any other localizationType value leaves the text untouched.
		if (localizationType == LocalizationType.GameObjectName) 
		{
			text.text = Localize.Instance.GetTextValue(gameObject.name);
		} 
		else if (localizationType == LocalizationType.TextFieldName) 
		{
			
			// A null key is logged instead of being looked up.
			if (textToLocalize == null) 
			{
				Debug.LogError ("I ain't any wizard, so please assign 'textToLocalize'");
			} else 
			{

				text.text = Localize.Instance.GetTextValue (textToLocalize);

			}

		}
	}
}
