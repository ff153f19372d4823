/*
 * Labels its object with one Tags value for other code to check.
 */
using UnityEngine;

namespace Dotzy
{
    public class DotzyTagManager : MonoBehaviour
    {
        public Tags tagType;
    }
}
