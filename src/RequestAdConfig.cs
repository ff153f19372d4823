using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Downloads a text config once when the object starts and keeps the raw response in jsonString.
/// </summary>
public class RequestAdConfig : MonoBehaviour
{
    public string jsonString;
    string url = "http://dog.ceo/api/breeds/list/all";

    // Start is called before the first frame update
    void Start()
    {
        // Request and wait for the desired page.
        StartCoroutine(DownloadConfig(url));
    }

    /// <summary>
    /// Waits on the request across frames; jsonString stays unchanged when the request reports an
    /// error.
    /// </summary>
    IEnumerator DownloadConfig(string p_url)
    {
        WWW www = new WWW(p_url);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
        }
        else
        {
            jsonString = www.text;
            Debug.Log(jsonString);
        }
    }

    private void SaveJSON()
    {

    }
}
