/*
 * Spins its transform every frame by speed × deltaTime degrees on each enabled axis; at 180 and 60
 * fps that is 3 degrees per frame.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	private void Update()
	{
		this.amount = this.speed * Time.deltaTime;
		base.transform.Rotate((!this.xAxis) ? 0f : this.amount, (!this.yAxis) ? 0f : this.amount, (!this.zAxis) ? 0f : this.amount);
	}

	public bool xAxis;

	public bool yAxis;

	public bool zAxis;

	private float amount;

	public float speed = 180f;
}
