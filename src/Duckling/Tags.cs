/*
 * Twenty-one tag names in the Duckling namespace; Untagged takes value zero and the rest follow
 * declaration order, so inserting an entry renumbers later ones.
 */
namespace Duckling {
    public enum Tags {
        Untagged,

        Player,
        Ball,
        CirclePart,
        CheatObject,
        Star,

        PurchasableItem,
        Ruby,

        Border,
        LanguageButtons,
        ScoreBall,
        Obstacle,
        ScoreCollider,

        Bullet,
        BrokenObstacle,
        Ammo,
        Balance,
        CurrencyInfo,
        UIMenu,
        Shield,
        Powerup,

    }
}
