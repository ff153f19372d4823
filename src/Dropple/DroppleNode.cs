/*
 * One link of the stair chain: its stair and the next node.
 */
namespace Dropple
{
    using UnityEngine;

    public class DroppleNode : MonoBehaviour
    {
        public DroppleStair stair;
        public DroppleNode nextNode;
    }
}
