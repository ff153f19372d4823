/*
 * Ten tag constants starting at 0, whose first nine names match the order in the Nail_It and
 * SwingDwing Tags.
 */
namespace Madhead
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
        Helmet
    }
}
