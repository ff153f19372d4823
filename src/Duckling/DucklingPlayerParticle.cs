/*
 * Shows only the particle effects that match the currently selected store item. Every effect is
 * switched off first. Then each effect is switched on if the selected index appears in its own
 * set. The sets overlap, so one index can light several effects: index 5 enables paper,
 * animParticle2 and wave. An index that is in no set shows none.
 */
using UnityEngine;

namespace Duckling
{
	public class DucklingPlayerParticle : MonoBehaviour {
		public ParticleSystem jetParticle;
		public ParticleSystem leafParticle;
		public ParticleSystem inkParticle;
		public ParticleSystem melonParticle;
		public ParticleSystem cheeseParticle;
		public ParticleSystem paperParticle;
		public ParticleSystem wave;
		public ParticleSystem animParticle1;
		public ParticleSystem animParticle2;
		public ParticleSystem animParticle3;
		public ParticleSystem animParticle4;
		private void OnEnable()
		{
			SetPlayerParticle();
		}

		/// <summary>
		/// Runs from OnEnable, so the selection is read again each time the object goes from
		/// inactive to active. Switching everything off first clears the effects of a previous
		/// selection.
		/// </summary>
		public void SetPlayerParticle()
		{
			int index = PurchaseManager.GetSelectedItemIndex();
			jetParticle.gameObject.SetActive(false);
			leafParticle.gameObject.SetActive(false);
			inkParticle.gameObject.SetActive(false);
			melonParticle.gameObject.SetActive(false);
			cheeseParticle.gameObject.SetActive(false);
			paperParticle.gameObject.SetActive(false);
			wave.gameObject.SetActive(false);
			animParticle1.gameObject.SetActive(false);
			animParticle2.gameObject.SetActive(false);
			animParticle3.gameObject.SetActive(false);
			animParticle4.gameObject.SetActive(false);

			if(index == 10 || index == 12 || index == 13 || index == 14 || index == 15 || index == 4)
				jetParticle.gameObject.SetActive(true);
			if(index == 6)
				leafParticle.gameObject.SetActive(true);
			if(index == 2)
				melonParticle.gameObject.SetActive(true);
			if(index == 3)
				cheeseParticle.gameObject.SetActive(true);
			if(index == 5 || index == 7 || index == 8 || index == 11)
				paperParticle.gameObject.SetActive(true);

			if(index == 16 || index == 17 || index == 1
			|| index == 23 || index == 8 || index == 25 || index == 9  || index == 25)
				animParticle1.gameObject.SetActive(true);

			if(index == 5 || index == 21 || index == 22)
				animParticle2.gameObject.SetActive(true);
			if(index == 7)
				animParticle3.gameObject.SetActive(true);
			if(index == 0)
				animParticle4.gameObject.SetActive(true);

			if(index == 0 || index == 1 || index == 5 || index == 7 || index == 8 || index == 9 || index == 10)
				wave.gameObject.SetActive(true);
		}
	}
}
