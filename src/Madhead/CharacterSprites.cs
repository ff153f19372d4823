namespace Madhead
{
    using UnityEngine;

    /// <summary>
    /// A character's face, drawn on the player's head by PlayerController.ChangeChar.
    /// </summary>
    [System.Serializable]
    public class CharacterSprites
    {
        public Sprite head;
    }
}
