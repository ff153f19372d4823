/*
 * Twelve tag constants starting at 0, where Pin takes 9, the value Helmet has in Madhead's Tags.
 */
namespace Nail_It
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
        Pin,
        Bottle,
        Bulb
    }
}
