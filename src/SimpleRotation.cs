/*
 * Spins its transform every frame about one axis chosen once in Start from rotationDirection, at
 * rotationSpeed degrees per second.
 */
using UnityEngine;

public class SimpleRotation : MonoBehaviour
{
	private void Awake()
	{
		this._transform = base.transform;
	}

	private void Start()
	{
		// The direction is read only here, so changing rotationDirection later has no effect; a
		// value without a case leaves rotationVector at (0, 0, 0) and the object doesn't turn.
		switch (this.rotationDirection)
		{
		case RotationDirection.UP:
			this.rotationVector = PV.UP;
			break;
		case RotationDirection.DOWN:
			this.rotationVector = PV.DOWN;
			break;
		case RotationDirection.FORWARD:
			this.rotationVector = PV.FORWARD;
			break;
		case RotationDirection.BACK:
			this.rotationVector = PV.BACK;
			break;
		case RotationDirection.RIGHT:
			this.rotationVector = PV.RIGHT;
			break;
		case RotationDirection.LEFT:
			this.rotationVector = PV.LEFT;
			break;
		}
	}

	private void Update()
	{
		// Rotate takes Euler degrees in local space, e.g. UP × 20 × 0.02 gives 0.4 degrees about Y
		// in a 20 ms frame.
		this._transform.Rotate(this.rotationVector * this.rotationSpeed * Time.deltaTime);
	}

	public RotationDirection rotationDirection;

	private Transform _transform;

	private Vector3 rotationVector;

	public float rotationSpeed = 20f;
}
