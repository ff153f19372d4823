/*
 * Exposes a wave's sprite renderer and transform as inspector-set references.
 */
using UnityEngine;

public class ThreeSixtyWave : MonoBehaviour
{
    public SpriteRenderer _renderer;
    public Transform _transform;
}
