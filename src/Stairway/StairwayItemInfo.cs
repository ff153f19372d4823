/*
 * Holds the visuals StairwayGamePlay applies to the ball when this shop item is selected.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayItemInfo : MonoBehaviour
    {
        public Material bodyMaterial;
        public GameObject destroyEffect;
        public GameObject ballEffect;
        public Mesh bodyMesh;
        public bool isCharacter;
    }
}
