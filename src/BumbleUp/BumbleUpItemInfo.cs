/*
 * Stores one item's display data; on Start, non-character items show their texture on their own
 * renderer's material.
 */
using UnityEngine;

namespace BumbleUp
{
    public class BumbleUpItemInfo : MonoBehaviour
    {
        public Texture texture;

        public Color particleColor;

        public bool isCharacter;

        public MeshFilter meshFilter;

        public MeshRenderer meshRenderer;

        private void Start()
        {
            if (!this.isCharacter)
            {
                this.meshRenderer.material.mainTexture = this.texture;
            }
        }
    }
}
