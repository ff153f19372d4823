/*
 * Names the physics layer numbers the game uses and, on Awake, rebuilds the global 2D collision
 * matrix. First every pair of the 32 layers is allowed to collide, then the listed pairs are told
 * to ignore each other. Any pair not listed therefore collides, whatever earlier calls or project
 * settings said.
 */
using UnityEngine;

namespace Madhead {
public class MadHeadLayerManager : MonoBehaviour {

    // Source : https://docs.unity3d.com/Manual/layers-intro.html

    // Unity built-in Layer numeric ID's 
    public const int Default=0;
    public const int TransparentFX=1;
    public const int Ignore_Raycast=2;
    public const int Layer3=3;
    public const int Water=4;
    public const int UI=5;
    public const int Layer6=6;
    public const int Layer7=7;
    /// <summary>
    /// These values go straight into Physics2D, so they must match the layer indices assigned to
    /// the objects.
    /// </summary>
    public const int DoNotTouch = 8;
    public const int Body = 9;
    public const int Eye = 10;
    public const int Object = 11;
    public const int Ground = 12;
    public const int Ball = 13;
    public const int Ground2 = 14;
    public const int Helmet = 15;

	void Awake () {
		IgnoreLayerCollisionsDotzy ();
	}

	public static void IgnoreLayerCollisionsDotzy()
	{
		// Physics2D layer ignores are global and stay in effect after the call, so this reset
		// makes the result the same each time the method runs.
		for (var i = 0; i < 32; i++) 
		{
			for (var j = 0; j < 32; j++) 
			{
				Physics2D.IgnoreLayerCollision (i, j, false);
			}
		}

		// Among the named layers, a helmet still collides only with Ground and the unnamed layers
		// 3, 6 and 7.
		Physics2D.IgnoreLayerCollision (Helmet, Default, true);
		Physics2D.IgnoreLayerCollision (Helmet, TransparentFX, true);
		Physics2D.IgnoreLayerCollision (Helmet, Ignore_Raycast, true);
		Physics2D.IgnoreLayerCollision (Helmet, Water, true);
		Physics2D.IgnoreLayerCollision (Helmet, UI, true);
		Physics2D.IgnoreLayerCollision (Helmet, DoNotTouch, true);
		Physics2D.IgnoreLayerCollision (Helmet, Body, true);
		Physics2D.IgnoreLayerCollision (Helmet, Eye, true);
		Physics2D.IgnoreLayerCollision (Helmet, Object, true);
		Physics2D.IgnoreLayerCollision (Helmet, Ball, true);
		Physics2D.IgnoreLayerCollision (Helmet, Ground2, true);
		Physics2D.IgnoreLayerCollision (Helmet, Helmet, true);

		// Among the named layers, Ground2 is left colliding only with Body, itself, and layers 3,
		// 6 and 7.
		Physics2D.IgnoreLayerCollision (Ground2, Default, true);
		Physics2D.IgnoreLayerCollision (Ground2, TransparentFX, true);
		Physics2D.IgnoreLayerCollision (Ground2, Ignore_Raycast, true);
		Physics2D.IgnoreLayerCollision (Ground2, Water, true);
		Physics2D.IgnoreLayerCollision (Ground2, UI, true);
		Physics2D.IgnoreLayerCollision (Ground2, DoNotTouch, true);
		Physics2D.IgnoreLayerCollision (Ground2, Eye, true);
		Physics2D.IgnoreLayerCollision (Ground2, Object, true);
		Physics2D.IgnoreLayerCollision (Ground2, Ground, true);
		Physics2D.IgnoreLayerCollision (Ground2, Ball, true);

		Physics2D.IgnoreLayerCollision (Ball, Ball, true);

		// IgnoreLayerCollision is symmetric, so each pair needs to be listed only once.
		Physics2D.IgnoreLayerCollision (Object, Body, true);
		Physics2D.IgnoreLayerCollision (Object, Eye, true);
		Physics2D.IgnoreLayerCollision (Object, Object, true);

		Physics2D.IgnoreLayerCollision (Eye, Default, true);
		Physics2D.IgnoreLayerCollision (Body, Default, true);
		Physics2D.IgnoreLayerCollision (Body, Body, true);
		Physics2D.IgnoreLayerCollision (Default, Default, true);
	}
}
}
