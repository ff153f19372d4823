/*
 * Localizes a TextMesh once, at Start, using the object's name as the key. It also sets the
 * renderer's sorting order and can swap the first space for a line break.
 */
using UnityEngine;

public class TextMeshLocalization : MonoBehaviour 
{
	public bool isNewLineInstadeOfSpace = false;
	public int orderInLayer = 999;

	// Use this for initialization
	void Start () 
	{
		if(Localize.Instance != null)
		{
			gameObject.GetComponent<MeshRenderer>().sortingOrder = orderInLayer;

			if (isNewLineInstadeOfSpace == false)
			{
				gameObject.GetComponent<TextMesh> ().text = Localize.Instance.GetTextValue (gameObject.name);
			} 
			else
			{
				string text = Localize.Instance.GetTextValue (gameObject.name);	

				// Only a space after position 0 is replaced; for example, "Play Now" becomes
				// "Play\nNow", while text with no space stays as it is.
				if (text.IndexOf (" ") > 0)
				{
					text = ReplaceSpace (text, text.IndexOf (" "), 1, "\n");
				}

				gameObject.GetComponent<TextMesh> ().text = text;
			}
		}

	}

	static string ReplaceSpace(string str, int index, int length, string replace)
	{
		// Mathf.Min keeps the removal count from running past the end of the string.
		return str.Remove(index, Mathf.Min(length, str.Length - index))
			.Insert(index, replace);
	}
}
