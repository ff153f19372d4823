/*
 * Cycles an Image through a sprite array, moving one frame each time more than duration seconds of
 * unscaled time have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpriteAnim : MonoBehaviour {
    public float duration;
    public Image anim;
    public Sprite[] sprites;

    private int currFrame;
    private float animTimer;

    private void LateUpdate() {
        // Unscaled time keeps the animation running while Time.timeScale is 0.
        animTimer += Time.unscaledDeltaTime;
        if (animTimer > duration) {
            animTimer = 0;
            PlayNextFrame();
        }
    }

    private void PlayNextFrame()
    {
        currFrame++;
        try {
            // Wraps the index: with 3 sprites it shows 1, 2, 0, 1. An empty array makes the
            // integer modulo throw, which is caught and logged.
            currFrame %= sprites.Length;
        anim.sprite = sprites[currFrame];
		} catch (System.DivideByZeroException e) {
			Debug.LogError ("Assign sprite. animation sprite length is nada! " + e);
		}
    }
}
