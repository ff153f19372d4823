namespace Madhead
{
    using UnityEngine;

    /// <summary>
    /// A kit's shirt, drawn on the player's torso by PlayerController.ChangeJersey.
    /// </summary>
    [System.Serializable]
    public class Jersey
    {
        public Sprite body;
    }
}
