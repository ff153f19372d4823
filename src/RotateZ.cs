/*
 * Turns its transform about local Z at rotateSpeed degrees per second, caching the transform in
 * Start for use in Update.
 */
using UnityEngine;

public class RotateZ : MonoBehaviour
{
	private void Start()
	{
		this._transform = base.transform;
	}

	private void Update()
	{
		this._transform.Rotate(0f, 0f, this.rotateSpeed * Time.deltaTime, Space.Self);
	}

	private Transform _transform;

	public float rotateSpeed = 180f;
}
