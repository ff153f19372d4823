using DG.Tweening;
using UnityEngine;

namespace SwingDwing
{
    /// <summary>
    /// The home-screen tree: shown once the scene is up, moved out of the play area when a round
    /// starts.
    /// </summary>
    public class TreeAnime : MonoBehaviour {
        public float moveX = -12f;
        public float moveTime = 0.5f;

        public void EnableTree()
        {
            gameObject.SetActive(true);
        }

        public void MoveTree()
        {
            transform.DOLocalMoveX(transform.localPosition.x + moveX, moveTime).SetEase(Ease.InOutQuad);
        }
    }
}
