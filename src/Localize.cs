/*
 * Loads one language's text table from a Resources text asset and serves its strings by key. The
 * first instance to wake becomes Instance and picks the stored language; failing that it takes the
 * device language if supported, else English, and loads it through ChangeLanguage. ChangeLanguage
 * saves the choice to PlayerPrefs, rebuilds the key-to-text dictionary from key,text lines and
 * raises OnLanguageChanged. Callers name keys after fields of Messages and use GetMemberName to
 * turn a field access into its name.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Reflection;
using UnityEngine;
using System.Text;
using System.IO;

public class Localize : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake only; later instances leave it unchanged and load nothing.
	/// </summary>
	public static Localize Instance;

	/// <summary>
	/// Static, so the chosen language outlives this object, and LanguagePage reads it directly.
	/// </summary>
	public static string currentLanguage = Languages.English.ToString();

	const string KEY_CURRENT_LANGUAGE = "key_current_language";

	List<string> availableLanguages = new List<string>();
	List<string[]> keyValuePair = new List<string[]>();
	Dictionary<string, string> currentLanguageKeyPair = new Dictionary<string, string>();

	bool isLanguageSaved;

	/// <summary>
	/// Starts with an empty delegate so ChangeLanguage can raise it even with no subscribers.
	/// </summary>
	public static event Action OnLanguageChanged = delegate { };

	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;

			InitAvailableLanguages();

			if (!isLanguageSaved)
			{
				isLanguageSaved = true;

				// Uses the choice saved under KEY_CURRENT_LANGUAGE when one exists, otherwise
				// GetAvailableLanguage.
				currentLanguage = PlayerPrefs.GetString(KEY_CURRENT_LANGUAGE) != string.Empty ? PlayerPrefs.GetString(KEY_CURRENT_LANGUAGE) : GetAvailableLanguage();

				ChangeLanguage(currentLanguage);
			}
		}
	}

	string GetAvailableLanguage()
	{
		// SystemLanguage names such as "German" are compared with the supported list, and a device
		// language not in the list falls back to English.
		return availableLanguages.Contains(Application.systemLanguage.ToString()) ? Application.systemLanguage.ToString() : Languages.English.ToString();
	}

	void InitAvailableLanguages()
	{
		availableLanguages.Add(Languages.English.ToString());
		availableLanguages.Add(Languages.Chinese.ToString());
		availableLanguages.Add(Languages.Portuguese.ToString());
		availableLanguages.Add(Languages.Indonesian.ToString());
		availableLanguages.Add(Languages.Korean.ToString());
		availableLanguages.Add(Languages.Italian.ToString());
		availableLanguages.Add(Languages.Dutch.ToString());
		availableLanguages.Add(Languages.German.ToString());
		availableLanguages.Add(Languages.Japanese.ToString());
		availableLanguages.Add(Languages.Spanish.ToString());
		availableLanguages.Add(Languages.Swedish.ToString());
		availableLanguages.Add(Languages.Russian.ToString());
		availableLanguages.Add(Languages.Hebrew.ToString());
		availableLanguages.Add(Languages.Turkish.ToString());
		availableLanguages.Add(Languages.Vietnamese.ToString());
		availableLanguages.Add(Languages.Arabic.ToString());
		availableLanguages.Add(Languages.Romanian.ToString());
		availableLanguages.Add(Languages.Polish.ToString());
		availableLanguages.Add(Languages.Greek.ToString());
		availableLanguages.Add(Languages.French.ToString());
		availableLanguages.Add(Languages.Czech.ToString());
		availableLanguages.Add(Languages.Danish.ToString());
		availableLanguages.Add(Languages.Finnish.ToString());
		availableLanguages.Add(Languages.Phillipines.ToString());
		availableLanguages.Add(Languages.Malay.ToString());
		availableLanguages.Add(Languages.Norwegian.ToString());
		availableLanguages.Add(Languages.Thai.ToString());
	}

	void SaveDefaultLanguage()
	{
		// Each public field of Messages becomes one name,value line. GetValue(null) works because
		// the fields are static. Example: the field ok gives the line ok,OK.
		for (int i = 0; i < typeof(Messages).GetFields().Length; i++)
		{
			FieldInfo field = typeof(Messages).GetFields()[i];

			string[] nameAndValue = new string[2];
			nameAndValue[0] = field.Name;
			nameAndValue[1] = field.GetValue(null).ToString();

			keyValuePair.Add(nameAndValue);
		}

		string[][] output = new string[keyValuePair.Count][];

		for (int i = 0; i < output.Length; i++)
		{
			output[i] = keyValuePair[i];
		}

		int length = output.GetLength(0);
		string delimiter = ",";

		StringBuilder sb = new StringBuilder();

		for (int index = 0; index < length; index++)
		{
			sb.AppendLine(string.Join(delimiter, output[index]));
		}

		// Writes to persistentDataPath/<currentLanguage>.csv and replaces any file already there;
		// the ChangeLanguage call afterwards still reads the Resources asset, not this file.
		StreamWriter writer = File.CreateText(GetPath());

		writer.WriteLine(sb);

		writer.Close();

		ChangeLanguage(currentLanguage);
	}

	public void ChangeLanguage(string languageKey)
	{
		currentLanguageKeyPair.Clear();

		currentLanguage = languageKey;

		PlayerPrefs.SetString(KEY_CURRENT_LANGUAGE, currentLanguage);

		// Splitting on CR and LF separately and dropping empty entries handles both \r\n and \n
		// line endings.
		string[] tableData = new string[GetAllText().Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).Length];

		for (int i = 0; i < tableData.Length; i++)
		{
			tableData[i] = GetAllText().Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries)[i];
        }

		for (int i = 0; i < tableData.Length; i++)
		{
			string wholeLine = tableData[i];

			// Splits only at the first comma, so commas inside the text survive; the
			// enjoying_the_game line keeps "If you have a minute, please leave us a review!" in
			// its value.
			string[] keyAndValue = wholeLine.Split(new[] { ',' }, 2);

			try
			{
				currentLanguageKeyPair.Add(keyAndValue[0], keyAndValue[1]);
            }
			catch (IndexOutOfRangeException e)
			{
				Console.Write(e);
			}
		}

		OnLanguageChanged();
	}

	public string GetTextWithVariableKey(string key)
	{
		// Throws KeyNotFoundException for an unknown key, unlike GetTextValue, which returns an
		// empty string.
		return currentLanguageKeyPair[key];
	}

	public string GetTextValue(string key)
	{
		string text;

		text = !currentLanguageKeyPair.ContainsKey(key) ? string.Empty : currentLanguageKeyPair[key];

		if (currentLanguage == Languages.Arabic.ToString() || currentLanguage == Languages.Hebrew.ToString())
		{
			// Arabic and Hebrew text is passed through ArabicFixer before it is returned.
			text = ArabicSupport.ArabicFixer.Fix(text);
		}

		return text;
	}

	public static string GetVariablesName(string variable)
	{
		return GetMemberName(() => variable);
	}

	public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
	{
		// The cast throws InvalidCastException unless the lambda body is a member access. Example:
		// () => Messages.oops returns "oops".
		MemberExpression expressionBody = (MemberExpression)memberExpression.Body;
		return expressionBody.Member.Name;
	}

	string GetAllText()
	{
		// Resources.Load returns null for a missing asset, so a language with no file under
		// Languages/ makes .text throw NullReferenceException.
		return Resources.Load<TextAsset>("Languages/" + currentLanguage).text;
	}

	string GetPath()
	{
		return Application.persistentDataPath + "/" + currentLanguage + ".csv";
	}
}
