/*
 * Relays jump and boost events from a ball to its body and both hands, and runs the power-up
 * particle, which is stopped at Start and plays only between BoostStart and BoostEnd. Boosting
 * progress and BoostEnd reach only the body.
 */
using UnityEngine;

namespace Ringle
{
	public class RinglePlayerParts : MonoBehaviour 
	{
		public RinglePlayerBody body;
		public RinglePlayerHand leftHand;
		public RinglePlayerHand rightHand;
		public ParticleSystem powerupParticle;

		void Start()
		{
			powerupParticle.Stop();
		}

		public void Jumped(float percentage, bool isToDoRotateAnim)
		{
			body.Jumped(percentage, isToDoRotateAnim);
			leftHand.BallJumped(percentage);
			rightHand.BallJumped(percentage);
		}

		public void JumpStart()
		{
			body.JumpStart();
		}

		public void BoostStart()
		{
			body.BoostStart();
			leftHand.BoostStart();
			rightHand.BoostStart();

			powerupParticle.Play();
		}

		public void Boosting(float percentage)
		{
			body.Boosting(percentage);
		}

		public void BoostEnd()
		{
			body.BoostEnd();
			powerupParticle.Stop();
		}
	}
}
