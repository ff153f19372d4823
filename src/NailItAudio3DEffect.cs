using UnityEngine;

public class NailItAudio3DEffect : MonoBehaviour {

	public static float volume = 0.3f;
	public AudioSource asource;
	bool seen;
	SpriteRenderer sr;
    void Start()
    {
		sr = GetComponent<SpriteRenderer>();
    }
	/// <summary>
	/// Tracks whether the sprite is currently seen by any camera, including the scene view in the
	/// editor.
	/// </summary>
	void Update () 
	{
		if(!seen&&sr.isVisible)
		{
			seen = true;
		}
		if(seen&&!sr.isVisible)
		{
			seen = false;
		}
	}
}
