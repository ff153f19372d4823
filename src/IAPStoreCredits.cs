/*
 * Declares the store catalogue the Soomla Store library reads: four virtual currencies, one
 * real-money good, and 134 character goods, all held in public static fields. The library calls
 * the IStoreAssets methods below to collect the catalogue. GetCurrencies and GetGoods wrap the
 * static fields in new arrays, while GetCurrencyPacks and GetCategories return empty arrays. Each
 * character good is a lifetime item priced at CHARACTER_PRICE units of the item whose id is "vc",
 * which is the Ruby currency's id. The store matches goods and prices by item id strings, so those
 * strings must stay unique and must agree across the fields.
 */
using Soomla;
using Soomla.Store;

/// <summary>
/// Implements IStoreAssets, the interface the Soomla store uses to read currencies, packs,
/// categories and goods. The class holds no instance state: every field is static, so each instance
/// returns arrays built from the same shared objects.
/// </summary>
public class IAPStoreCredits : IStoreAssets
{
    /// <summary>
    /// Shared cost of every character good below, counted in units of the "vc" currency. It is a
    /// compile-time constant, so its value is baked into each initializer. Changing it reprices all
    /// 134 characters at once. At 100 each, unlocking every character costs 134 × 100 = 13,400
    /// Rubies.
    /// </summary>
    private const int CHARACTER_PRICE = 100;

    /// <summary>
    /// The Ruby currency, whose item id is "vc" (the third argument). Every character good's
    /// PurchaseWithVirtualItem names "vc" by string rather than by this reference. If this id
    /// changes, those prices must change with it, or they will point at an id that no registered
    /// currency has.
    /// </summary>
    public static VirtualCurrency VIRTUAL_CURRENCY_RUBY = new VirtualCurrency("Ruby", "Game Currency Ruby", "vc");
    /// <summary>
    /// Second currency. Its item id, "virtual_currency_spin_token", is the key stored balances are
    /// read under. No good in this class is priced in it, so any earning or spending of it happens
    /// through other code that uses this id or field.
    /// </summary>
    public static VirtualCurrency VIRTUAL_CURRENCY_SPIN_TOKEN = new VirtualCurrency("SpinToken", "Spin Token", "virtual_currency_spin_token");
    /// <summary>
    /// Currency whose id is "virtual_currency_char_unlock_token". The character goods below are
    /// priced only in "vc", so buying a character through this catalogue never deducts this token.
    /// Any use of it to unlock characters would need separate code.
    /// </summary>
    public static VirtualCurrency VIRTUAL_CURRENCY_CHAR_UNLOCK_TOKEN = new VirtualCurrency("CharUnlockToken", "Character Unlock Token", "virtual_currency_char_unlock_token");
    /// <summary>
    /// Fourth currency, id "virtual_currency_level_unlock_token". Like the other token currencies,
    /// no pack or good here is tied to it. It appears only in GetCurrencies, which is enough for
    /// the store to register it and track a balance.
    /// </summary>
    public static VirtualCurrency VIRTUAL_CURRENCY_LEVEL_UNLOCK_TOKEN = new VirtualCurrency("LevelUnlockToken", "Level Unlock Token", "virtual_currency_level_unlock_token");

    /// <summary>
    /// The only good bought with real money: PurchaseWithMarket takes the store product id and a
    /// displayed price of 0.99. As a LifetimeVG it is bought once and then owned, so code can test
    /// ownership (a balance above zero) to decide whether ads show. Its item id is ".adremove";
    /// lookups must use that exact string, leading dot included.
    /// </summary>
    public static VirtualGood REMOVE_ADS = new LifetimeVG("Remove Ads", "No More Ads!", ".adremove", new PurchaseWithMarket("com.ralvetro.quak.adremove", 0.99));

    /// <summary>
    /// First of the character groups. Every character good has the same name, "Character", and an
    /// empty description, so only the item id tells the characters apart. Ids follow a prefix plus
    /// "_char" plus index pattern, here "dropple_char0" to "dropple_char9". Code that builds ids by
    /// string concatenation must match this spelling exactly.
    /// </summary>
    public static VirtualGood DROPPLE_CHAR_0 = new LifetimeVG("Character", string.Empty, "dropple_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_1 = new LifetimeVG("Character", string.Empty, "dropple_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_2 = new LifetimeVG("Character", string.Empty, "dropple_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_3 = new LifetimeVG("Character", string.Empty, "dropple_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_4 = new LifetimeVG("Character", string.Empty, "dropple_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_5 = new LifetimeVG("Character", string.Empty, "dropple_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_6 = new LifetimeVG("Character", string.Empty, "dropple_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_7 = new LifetimeVG("Character", string.Empty, "dropple_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_8 = new LifetimeVG("Character", string.Empty, "dropple_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DROPPLE_CHAR_9 = new LifetimeVG("Character", string.Empty, "dropple_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of ten ids, "degree360_char0" to "degree360_char9", each a lifetime good for 100 of
    /// "vc". The field prefix DEGREE360 and the id prefix "degree360" agree here. That is not true
    /// of every group, so always take the id string from the initializer rather than from the field
    /// name.
    /// </summary>
    public static VirtualGood DEGREE360_CHAR_0 = new LifetimeVG("Character", string.Empty, "degree360_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_1 = new LifetimeVG("Character", string.Empty, "degree360_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_2 = new LifetimeVG("Character", string.Empty, "degree360_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_3 = new LifetimeVG("Character", string.Empty, "degree360_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_4 = new LifetimeVG("Character", string.Empty, "degree360_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_5 = new LifetimeVG("Character", string.Empty, "degree360_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_6 = new LifetimeVG("Character", string.Empty, "degree360_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_7 = new LifetimeVG("Character", string.Empty, "degree360_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_8 = new LifetimeVG("Character", string.Empty, "degree360_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DEGREE360_CHAR_9 = new LifetimeVG("Character", string.Empty, "degree360_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of ten ids, "dotzy_char0" to "dotzy_char9", with the same price and lifetime type as
    /// the other characters. Indexes start at 0, so index 9 is the tenth character in this group.
    /// </summary>
    public static VirtualGood DOTZY_CHAR_0 = new LifetimeVG("Character", string.Empty, "dotzy_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_1 = new LifetimeVG("Character", string.Empty, "dotzy_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_2 = new LifetimeVG("Character", string.Empty, "dotzy_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_3 = new LifetimeVG("Character", string.Empty, "dotzy_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_4 = new LifetimeVG("Character", string.Empty, "dotzy_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_5 = new LifetimeVG("Character", string.Empty, "dotzy_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_6 = new LifetimeVG("Character", string.Empty, "dotzy_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_7 = new LifetimeVG("Character", string.Empty, "dotzy_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_8 = new LifetimeVG("Character", string.Empty, "dotzy_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DOTZY_CHAR_9 = new LifetimeVG("Character", string.Empty, "dotzy_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// The field prefix is NAILIT, but the id prefix is "nail_it", with an underscore. Code that
    /// derives ids from the field names would produce "nailit_char0", which no good registers. Ten
    /// goods: "nail_it_char0" to "nail_it_char9".
    /// </summary>
    public static VirtualGood NAILIT_CHAR_0 = new LifetimeVG("Character", string.Empty, "nail_it_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_1 = new LifetimeVG("Character", string.Empty, "nail_it_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_2 = new LifetimeVG("Character", string.Empty, "nail_it_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_3 = new LifetimeVG("Character", string.Empty, "nail_it_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_4 = new LifetimeVG("Character", string.Empty, "nail_it_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_5 = new LifetimeVG("Character", string.Empty, "nail_it_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_6 = new LifetimeVG("Character", string.Empty, "nail_it_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_7 = new LifetimeVG("Character", string.Empty, "nail_it_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_8 = new LifetimeVG("Character", string.Empty, "nail_it_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood NAILIT_CHAR_9 = new LifetimeVG("Character", string.Empty, "nail_it_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// The first group with eleven characters, indexes 0 to 10. Code that loops over a group's
    /// characters cannot assume ten per group: this group, QUBELY, RINGLE and MAD_HEAD have eleven.
    /// </summary>
    public static VirtualGood STAIRWAY_CHAR_0 = new LifetimeVG("Character", string.Empty, "stairway_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_1 = new LifetimeVG("Character", string.Empty, "stairway_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_2 = new LifetimeVG("Character", string.Empty, "stairway_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_3 = new LifetimeVG("Character", string.Empty, "stairway_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_4 = new LifetimeVG("Character", string.Empty, "stairway_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_5 = new LifetimeVG("Character", string.Empty, "stairway_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_6 = new LifetimeVG("Character", string.Empty, "stairway_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_7 = new LifetimeVG("Character", string.Empty, "stairway_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_8 = new LifetimeVG("Character", string.Empty, "stairway_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood STAIRWAY_CHAR_9 = new LifetimeVG("Character", string.Empty, "stairway_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    /// <summary>
    /// The eleventh stairway character. Its id, "stairway_char10", has a two-digit suffix. A parser
    /// that reads only the last character of an id would take this as index 0 and confuse it with
    /// "stairway_char0".
    /// </summary>
    public static VirtualGood STAIRWAY_CHAR_10 = new LifetimeVG("Character", string.Empty, "stairway_char10", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of eleven ids, "qubely_char0" to "qubely_char10", each costing CHARACTER_PRICE of
    /// "vc".
    /// </summary>
    public static VirtualGood QUBELY_CHAR_0 = new LifetimeVG("Character", string.Empty, "qubely_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_1 = new LifetimeVG("Character", string.Empty, "qubely_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_2 = new LifetimeVG("Character", string.Empty, "qubely_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_3 = new LifetimeVG("Character", string.Empty, "qubely_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_4 = new LifetimeVG("Character", string.Empty, "qubely_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_5 = new LifetimeVG("Character", string.Empty, "qubely_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_6 = new LifetimeVG("Character", string.Empty, "qubely_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_7 = new LifetimeVG("Character", string.Empty, "qubely_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_8 = new LifetimeVG("Character", string.Empty, "qubely_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood QUBELY_CHAR_9 = new LifetimeVG("Character", string.Empty, "qubely_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    /// <summary>
    /// Eleventh qubely character. It is listed in GetGoods right after QUBELY_CHAR_9. A field left
    /// out of that list is never registered with the store, even though the field exists.
    /// </summary>
    public static VirtualGood QUBELY_CHAR_10 = new LifetimeVG("Character", string.Empty, "qubely_char10", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of eleven ids, "ringle_char0" to "ringle_char10". All share the single price constant,
    /// so no character in a group is cheaper or dearer than another.
    /// </summary>
    public static VirtualGood RINGLE_CHAR_0 = new LifetimeVG("Character", string.Empty, "ringle_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_1 = new LifetimeVG("Character", string.Empty, "ringle_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_2 = new LifetimeVG("Character", string.Empty, "ringle_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_3 = new LifetimeVG("Character", string.Empty, "ringle_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_4 = new LifetimeVG("Character", string.Empty, "ringle_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_5 = new LifetimeVG("Character", string.Empty, "ringle_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_6 = new LifetimeVG("Character", string.Empty, "ringle_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_7 = new LifetimeVG("Character", string.Empty, "ringle_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_8 = new LifetimeVG("Character", string.Empty, "ringle_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood RINGLE_CHAR_9 = new LifetimeVG("Character", string.Empty, "ringle_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    /// <summary>
    /// Eleventh ringle character, with a two-digit id suffix like the other index-10 goods.
    /// </summary>
    public static VirtualGood RINGLE_CHAR_10 = new LifetimeVG("Character", string.Empty, "ringle_char10", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// The field prefix is MAD_HEAD and the id prefix is "mad_head". This group has eleven goods,
    /// indexes 0 to 10.
    /// </summary>
    public static VirtualGood MAD_HEAD_CHAR_0 = new LifetimeVG("Character", string.Empty, "mad_head_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_1 = new LifetimeVG("Character", string.Empty, "mad_head_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_2 = new LifetimeVG("Character", string.Empty, "mad_head_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_3 = new LifetimeVG("Character", string.Empty, "mad_head_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_4 = new LifetimeVG("Character", string.Empty, "mad_head_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_5 = new LifetimeVG("Character", string.Empty, "mad_head_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_6 = new LifetimeVG("Character", string.Empty, "mad_head_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_7 = new LifetimeVG("Character", string.Empty, "mad_head_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_8 = new LifetimeVG("Character", string.Empty, "mad_head_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood MAD_HEAD_CHAR_9 = new LifetimeVG("Character", string.Empty, "mad_head_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    /// <summary>
    /// Last of the four eleven-member groups. After it, the remaining groups return to ten
    /// characters, indexes 0 to 9.
    /// </summary>
    public static VirtualGood MAD_HEAD_CHAR_10 = new LifetimeVG("Character", string.Empty, "mad_head_char10", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of ten ids, "tunnel_char0" to "tunnel_char9", each a lifetime good priced in "vc".
    /// </summary>
    public static VirtualGood TUNNEL_CHAR_0 = new LifetimeVG("Character", string.Empty, "tunnel_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_1 = new LifetimeVG("Character", string.Empty, "tunnel_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_2 = new LifetimeVG("Character", string.Empty, "tunnel_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_3 = new LifetimeVG("Character", string.Empty, "tunnel_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_4 = new LifetimeVG("Character", string.Empty, "tunnel_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_5 = new LifetimeVG("Character", string.Empty, "tunnel_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_6 = new LifetimeVG("Character", string.Empty, "tunnel_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_7 = new LifetimeVG("Character", string.Empty, "tunnel_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_8 = new LifetimeVG("Character", string.Empty, "tunnel_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TUNNEL_CHAR_9 = new LifetimeVG("Character", string.Empty, "tunnel_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of ten ids, "duckling_char0" to "duckling_char9". As lifetime goods, each can be owned
    /// at most once, so a second purchase of the same id is not expected to add another unit.
    /// </summary>
    public static VirtualGood DUCKLING_CHAR_0 = new LifetimeVG("Character", string.Empty, "duckling_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_1 = new LifetimeVG("Character", string.Empty, "duckling_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_2 = new LifetimeVG("Character", string.Empty, "duckling_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_3 = new LifetimeVG("Character", string.Empty, "duckling_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_4 = new LifetimeVG("Character", string.Empty, "duckling_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_5 = new LifetimeVG("Character", string.Empty, "duckling_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_6 = new LifetimeVG("Character", string.Empty, "duckling_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_7 = new LifetimeVG("Character", string.Empty, "duckling_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_8 = new LifetimeVG("Character", string.Empty, "duckling_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood DUCKLING_CHAR_9 = new LifetimeVG("Character", string.Empty, "duckling_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// The field prefix BUMBLE_UP matches the id prefix "bumble_up". Ten goods, indexes 0 to 9.
    /// </summary>
    public static VirtualGood BUMBLE_UP_CHAR_0 = new LifetimeVG("Character", string.Empty, "bumble_up_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_1 = new LifetimeVG("Character", string.Empty, "bumble_up_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_2 = new LifetimeVG("Character", string.Empty, "bumble_up_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_3 = new LifetimeVG("Character", string.Empty, "bumble_up_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_4 = new LifetimeVG("Character", string.Empty, "bumble_up_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_5 = new LifetimeVG("Character", string.Empty, "bumble_up_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_6 = new LifetimeVG("Character", string.Empty, "bumble_up_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_7 = new LifetimeVG("Character", string.Empty, "bumble_up_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_8 = new LifetimeVG("Character", string.Empty, "bumble_up_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood BUMBLE_UP_CHAR_9 = new LifetimeVG("Character", string.Empty, "bumble_up_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Group of ten ids, "ticky_tap_char0" to "ticky_tap_char9", with the same fixed price.
    /// </summary>
    public static VirtualGood TICKY_TAP_CHAR_0 = new LifetimeVG("Character", string.Empty, "ticky_tap_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_1 = new LifetimeVG("Character", string.Empty, "ticky_tap_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_2 = new LifetimeVG("Character", string.Empty, "ticky_tap_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_3 = new LifetimeVG("Character", string.Empty, "ticky_tap_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_4 = new LifetimeVG("Character", string.Empty, "ticky_tap_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_5 = new LifetimeVG("Character", string.Empty, "ticky_tap_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_6 = new LifetimeVG("Character", string.Empty, "ticky_tap_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_7 = new LifetimeVG("Character", string.Empty, "ticky_tap_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_8 = new LifetimeVG("Character", string.Empty, "ticky_tap_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood TICKY_TAP_CHAR_9 = new LifetimeVG("Character", string.Empty, "ticky_tap_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Last character group: ten ids, "swing_dwing_char0" to "swing_dwing_char9".
    /// SWING_DWING_CHAR_9 is also the last entry in the GetGoods array.
    /// </summary>
    public static VirtualGood SWING_DWING_CHAR_0 = new LifetimeVG("Character", string.Empty, "swing_dwing_char0", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_1 = new LifetimeVG("Character", string.Empty, "swing_dwing_char1", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_2 = new LifetimeVG("Character", string.Empty, "swing_dwing_char2", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_3 = new LifetimeVG("Character", string.Empty, "swing_dwing_char3", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_4 = new LifetimeVG("Character", string.Empty, "swing_dwing_char4", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_5 = new LifetimeVG("Character", string.Empty, "swing_dwing_char5", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_6 = new LifetimeVG("Character", string.Empty, "swing_dwing_char6", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_7 = new LifetimeVG("Character", string.Empty, "swing_dwing_char7", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_8 = new LifetimeVG("Character", string.Empty, "swing_dwing_char8", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));
    public static VirtualGood SWING_DWING_CHAR_9 = new LifetimeVG("Character", string.Empty, "swing_dwing_char9", new PurchaseWithVirtualItem("vc", CHARACTER_PRICE));

    /// <summary>
    /// Empty constructor. Every catalogue object is created by the static field initializers, which
    /// run in textual order before first use of the class, not by this constructor.
    /// </summary>
    public IAPStoreCredits()
    {
    }

    /// <summary>
    /// Returns the catalogue version number the store library reads alongside the assets. It is a
    /// hard-coded value, so any change to the currencies or goods here should come with a new
    /// number. Otherwise stored metadata from a previous catalogue may be kept instead of the new
    /// definitions.
    /// </summary>
    public int GetVersion()
    {
        // A literal constant; nothing in this class derives or updates it.
        return 8;
    }

    /// <summary>
    /// Returns no currency packs. No bundle of "vc" or of the token currencies can be bought
    /// through this catalogue, so balances must be credited by other means for the character goods
    /// to be affordable.
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        // An empty array rather than null, so callers can iterate the result without a null check.
        return new VirtualCurrencyPack[] {
        };
    }

    /// <summary>
    /// Returns no categories, so goods are not grouped by the store. Any grouping of characters by
    /// prefix has to be done by code that reads the item ids.
    /// </summary>
    public VirtualCategory[] GetCategories()
    {
        // Again an empty, non-null array.
        return new VirtualCategory[] {
        };
    }

    /// <summary>
    /// Returns the four currencies, in declaration order. A currency left out of this list would
    /// not be registered, and prices that name its id would then refer to an unknown item.
    /// </summary>
    public VirtualCurrency[] GetCurrencies()
    {
        // A new array is built on each call, but it holds the same static objects, so changes made
        // to a currency object are seen through every array returned.
        return new VirtualCurrency[] {
            VIRTUAL_CURRENCY_RUBY,
            VIRTUAL_CURRENCY_SPIN_TOKEN,
            VIRTUAL_CURRENCY_CHAR_UNLOCK_TOKEN,
            VIRTUAL_CURRENCY_LEVEL_UNLOCK_TOKEN
        };
    }

    /// <summary>
    /// Returns every good the store registers: REMOVE_ADS first, then the thirteen character groups
    /// in the order the fields are declared. The total is 1 + (9 groups × 10) + (4 groups × 11) = 1
    /// + 90 + 44 = 135 goods. Adding a character field without adding it here leaves it
    /// unregistered.
    /// </summary>
    public VirtualGood[] GetGoods()
    {
        // A fresh array is allocated per call, while its elements are the shared static fields.
        // Reassigning one of those public fields before this runs changes which object the store
        // receives. Ids must not repeat across these entries, since the store keys goods by item
        // id.
        return new VirtualGood[] {
            REMOVE_ADS,
            DROPPLE_CHAR_0, DROPPLE_CHAR_1, DROPPLE_CHAR_2, DROPPLE_CHAR_3, DROPPLE_CHAR_4,
            DROPPLE_CHAR_5, DROPPLE_CHAR_6, DROPPLE_CHAR_7, DROPPLE_CHAR_8, DROPPLE_CHAR_9,

            DEGREE360_CHAR_0, DEGREE360_CHAR_1, DEGREE360_CHAR_2, DEGREE360_CHAR_3, DEGREE360_CHAR_4,
            DEGREE360_CHAR_5, DEGREE360_CHAR_6, DEGREE360_CHAR_7, DEGREE360_CHAR_8, DEGREE360_CHAR_9,

            DOTZY_CHAR_0, DOTZY_CHAR_1, DOTZY_CHAR_2, DOTZY_CHAR_3, DOTZY_CHAR_4,
            DOTZY_CHAR_5, DOTZY_CHAR_6, DOTZY_CHAR_7, DOTZY_CHAR_8, DOTZY_CHAR_9,

            NAILIT_CHAR_0, NAILIT_CHAR_1, NAILIT_CHAR_2, NAILIT_CHAR_3, NAILIT_CHAR_4,
            NAILIT_CHAR_5, NAILIT_CHAR_6, NAILIT_CHAR_7, NAILIT_CHAR_8, NAILIT_CHAR_9,

            STAIRWAY_CHAR_0, STAIRWAY_CHAR_1, STAIRWAY_CHAR_2, STAIRWAY_CHAR_3, STAIRWAY_CHAR_4,
            STAIRWAY_CHAR_5, STAIRWAY_CHAR_6, STAIRWAY_CHAR_7, STAIRWAY_CHAR_8, STAIRWAY_CHAR_9,
            STAIRWAY_CHAR_10,

            QUBELY_CHAR_0, QUBELY_CHAR_1, QUBELY_CHAR_2, QUBELY_CHAR_3, QUBELY_CHAR_4,
            QUBELY_CHAR_5, QUBELY_CHAR_6, QUBELY_CHAR_7, QUBELY_CHAR_8, QUBELY_CHAR_9,
            QUBELY_CHAR_10,

            RINGLE_CHAR_0, RINGLE_CHAR_1, RINGLE_CHAR_2, RINGLE_CHAR_3, RINGLE_CHAR_4,
            RINGLE_CHAR_5, RINGLE_CHAR_6, RINGLE_CHAR_7, RINGLE_CHAR_8, RINGLE_CHAR_9,
            RINGLE_CHAR_10,

            MAD_HEAD_CHAR_0, MAD_HEAD_CHAR_1, MAD_HEAD_CHAR_2, MAD_HEAD_CHAR_3, MAD_HEAD_CHAR_4,
            MAD_HEAD_CHAR_5, MAD_HEAD_CHAR_6, MAD_HEAD_CHAR_7, MAD_HEAD_CHAR_8, MAD_HEAD_CHAR_9,
            MAD_HEAD_CHAR_10,

            TUNNEL_CHAR_0, TUNNEL_CHAR_1, TUNNEL_CHAR_2, TUNNEL_CHAR_3, TUNNEL_CHAR_4,
            TUNNEL_CHAR_5, TUNNEL_CHAR_6, TUNNEL_CHAR_7, TUNNEL_CHAR_8, TUNNEL_CHAR_9,

            DUCKLING_CHAR_0, DUCKLING_CHAR_1, DUCKLING_CHAR_2, DUCKLING_CHAR_3, DUCKLING_CHAR_4,
            DUCKLING_CHAR_5, DUCKLING_CHAR_6, DUCKLING_CHAR_7, DUCKLING_CHAR_8, DUCKLING_CHAR_9,

            BUMBLE_UP_CHAR_0, BUMBLE_UP_CHAR_1, BUMBLE_UP_CHAR_2, BUMBLE_UP_CHAR_3, BUMBLE_UP_CHAR_4,
            BUMBLE_UP_CHAR_5, BUMBLE_UP_CHAR_6, BUMBLE_UP_CHAR_7, BUMBLE_UP_CHAR_8, BUMBLE_UP_CHAR_9,

            TICKY_TAP_CHAR_0, TICKY_TAP_CHAR_1, TICKY_TAP_CHAR_2, TICKY_TAP_CHAR_3, TICKY_TAP_CHAR_4,
            TICKY_TAP_CHAR_5, TICKY_TAP_CHAR_6, TICKY_TAP_CHAR_7, TICKY_TAP_CHAR_8, TICKY_TAP_CHAR_9,

            SWING_DWING_CHAR_0, SWING_DWING_CHAR_1, SWING_DWING_CHAR_2, SWING_DWING_CHAR_3, SWING_DWING_CHAR_4,
            SWING_DWING_CHAR_5, SWING_DWING_CHAR_6, SWING_DWING_CHAR_7, SWING_DWING_CHAR_8, SWING_DWING_CHAR_9
        };
    }
}
