/*
 * Launches celebration particle systems from a fixed pool, one at a time, at random local
 * positions, and reuses any system whose object is inactive. Each frame it first deactivates
 * systems that have stopped. It then advances a timer that triggers the next launch. After Disable
 * is called it stops launching and turns its own object off once every pooled system is inactive.
 */
using UnityEngine;

public class CelebrationParticleSystem : MonoBehaviour
{

    public float maxWaitForNextParticle=1f;
    public ParticleSystem[] particleSystems;

    public float minRandomXRange = -1, maxRandomXRange = 1;
    public float minRandomYRange, maxRandomYRange=2;
    /// <summary>
    /// Starting at 1 fails the strict greater-than test, so the first launch happens on the second
    /// Update.
    /// </summary>
    float time=1;

    bool isDisable;

    void Update()
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            if (particleSystems[i].gameObject.activeSelf && particleSystems[i].isStopped)
            {
                particleSystems[i].gameObject.SetActive(false);
            }
        }
        if (time>1f && !isDisable)
        {
            PlayParticle();
            // The timer resets even when no inactive system was found, so that tick is simply
            // skipped.
            time = 0;
        }else
        {
            // Scaling by maxWaitForNextParticle makes the timer pass 1 after about that many
            // seconds: with 0.5 and 60 fps it rises by about 0.033 per frame.
            time += Time.deltaTime / maxWaitForNextParticle;
        }

        if (isDisable)
        {
            bool deactive=true;
            // The flag ends true only if every system is inactive, since the first active one
            // breaks out. An empty array leaves it true, which disables at once.
            for (int i = 0; i < particleSystems.Length; i++)
            {
                if (!particleSystems[i].gameObject.activeSelf)
                {
                    deactive = true;
                }
                else
                {
                    deactive = false;
                    break;
                }
            }
            if (deactive)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
    void PlayParticle()
    {
        ParticleSystem inactiveParticle=GetInactiveParticle();

        if (inactiveParticle != null)
        {
            inactiveParticle.gameObject.SetActive(true);
            inactiveParticle.transform.localPosition = new Vector2(Random.Range(minRandomXRange, maxRandomXRange), Random.Range(minRandomYRange, maxRandomYRange));
            inactiveParticle.Play();
        }
    }
    ParticleSystem GetInactiveParticle()
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            if (!particleSystems[i].gameObject.activeSelf)
            {
                return particleSystems[i];
            }
        }
        return null;
    }

    public void Disable()
    {
        isDisable = true;
    }
}
