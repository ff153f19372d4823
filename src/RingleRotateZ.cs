using UnityEngine;

/// <summary>
/// Spins about local Z at rotateSpeed degrees per second, e.g. 180 turns half a circle each second.
/// </summary>
public class RingleRotateZ : MonoBehaviour
{
	public float rotateSpeed = 180f;

	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (0, 0, rotateSpeed * Time.deltaTime);
	}
}
