/*
 * Holds the mesh renderer of a spike collider object.
 */
namespace Dropple
{
    using UnityEngine;

    public class DroppleSpikeCollider : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
    }
}
