/*
 * Lets a hit on this collider lead back to its RingleRuby through the ruby field.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleRubyCollider : MonoBehaviour
    {
        public RingleRuby ruby;
    }
}
