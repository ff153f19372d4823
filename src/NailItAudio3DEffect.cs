/*
 * Tracks in seen whether the sprite was visible to any camera at the last Update, flipping the
 * flag on each change in visibility.
 */
using UnityEngine;

public class NailItAudio3DEffect : MonoBehaviour {

	public static float volume = 0.3f;
	public AudioSource asource;
	bool seen;
	SpriteRenderer spriteRenderer;
    void Start()
    {
		spriteRenderer = GetComponent<SpriteRenderer>();
    }
	void Update () 
	{
		if(!seen&&spriteRenderer.isVisible)
		{
			seen = true;
		}
		if(seen&&!spriteRenderer.isVisible)
		{
			seen = false;
		}
	}
}
