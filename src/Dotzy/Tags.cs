/*
 * Eleven tag names in the Dotzy namespace, including shadows, spikes, borders and purchasable
 * items.
 */
namespace Dotzy
{
    public enum Tags
    {
        Circle_1_Shadow,
        Circle_2_Shadow,
        Star,
        Shield,
        Clock,
        Border,
        Spike,
        Tutorial,
        Spike_Shadow,
        RSpike,
        PurchasableItems
    }
}
