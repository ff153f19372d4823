/*
 * Holds the body material that a selectable player item applies to the player.
 */
using UnityEngine;

namespace Tunnel
{
    public class TunnelPlayerInfo : MonoBehaviour
    {
        public Material bodyMaterial;
    }
}
