/*
 * Spins its object around local x at rotateSpeed degrees per second.
 */
using UnityEngine;

public class RingleRotateX : MonoBehaviour
{
	public float rotateSpeed = 180f;

	void Update ()
	{
		transform.Rotate (rotateSpeed * Time.deltaTime, 0, 0);
	}
}
