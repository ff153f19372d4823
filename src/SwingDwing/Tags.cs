/*
 * Twenty-four tag constants starting at 0, whose first nine names keep the order used in Madhead's
 * Tags. Untagged comes last at 23, so the default value 0 is Ball.
 */
namespace SwingDwing
{
    public enum Tags
    {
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
        Circle,
        Ground,
        SensorGround,
        Trigger,
        Scorebox,
        Untagged,
    }
}
