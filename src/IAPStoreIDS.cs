/// <summary>
/// Holds the string identifiers for store items: the remove-ad item, the currencies, and one group
/// of character IDs per game. IAPStoreEvents compares a purchased item's ID with REMOVE_AD and
/// passes REMOVE_AD to IAPStore.IsPurchased. Those checks succeed only when the store reports
/// exactly these strings.
/// </summary>
public class IAPStoreIDS
{
	public const string BUILD_ID = "com.ralvetro.quak";

	/// <summary>
	/// Used in OnItemPurchaseStarted, OnItemPurchased and OnSoomlaStoreInitialized, so changing it
	/// changes which item shows the progress bar and the remove-ad pop-up, and which item stops the
	/// cross-promotion download.
	/// </summary>
	public const string REMOVE_AD = ".adremove";

	/// <summary>
	/// A short code, unlike the token currencies below, whose values spell out their full names.
	/// </summary>
	public const string VIRTUAL_CURRENCY_RUBY = "vc";

	/// <summary>
	/// The three token currencies use their constant names in lower case as values, e.g.
	/// VIRTUAL_CURRENCY_SPIN_TOKEN is "virtual_currency_spin_token".
	/// </summary>
	public const string VIRTUAL_CURRENCY_SPIN_TOKEN = "virtual_currency_spin_token";
	public const string VIRTUAL_CURRENCY_CHAR_UNLOCK_TOKEN = "virtual_currency_char_unlock_token";
	public const string VIRTUAL_CURRENCY_LEVEL_UNLOCK_TOKEN = "virtual_currency_level_unlock_token";

	/// <summary>
	/// Every character ID follows the pattern &lt;game&gt;_char&lt;n&gt;. Dropple, Degree360,
	/// Dotzy, Nail It, Tunnel, Duckling, Bumble Up, Ticky Tap and Swing Dwing each run from 0 to 9,
	/// giving ten IDs per game.
	/// </summary>
	public const string DROPPLE_CHARACTER_0 = "dropple_char0";
    public const string DROPPLE_CHARACTER_1 = "dropple_char1";
	public const string DROPPLE_CHARACTER_2 = "dropple_char2";
	public const string DROPPLE_CHARACTER_3 = "dropple_char3";
	public const string DROPPLE_CHARACTER_4 = "dropple_char4";
	public const string DROPPLE_CHARACTER_5 = "dropple_char5";
	public const string DROPPLE_CHARACTER_6 = "dropple_char6";
	public const string DROPPLE_CHARACTER_7 = "dropple_char7";
	public const string DROPPLE_CHARACTER_8 = "dropple_char8";
	public const string DROPPLE_CHARACTER_9 = "dropple_char9";

	/// <summary>
	/// The value prefix is degree360 with no underscore, while the Messages key for this game is
	/// degree_360, so one name cannot be built from the other by a simple rule.
	/// </summary>
	public const string DEGREE360_CHARACTER_0 = "degree360_char0";
	public const string DEGREE360_CHARACTER_1 = "degree360_char1";
	public const string DEGREE360_CHARACTER_2 = "degree360_char2";
	public const string DEGREE360_CHARACTER_3 = "degree360_char3";
	public const string DEGREE360_CHARACTER_4 = "degree360_char4";
	public const string DEGREE360_CHARACTER_5 = "degree360_char5";
	public const string DEGREE360_CHARACTER_6 = "degree360_char6";
	public const string DEGREE360_CHARACTER_7 = "degree360_char7";
	public const string DEGREE360_CHARACTER_8 = "degree360_char8";
	public const string DEGREE360_CHARACTER_9 = "degree360_char9";

	public const string DOTZY_CHARACTER_0 = "dotzy_char0";
	public const string DOTZY_CHARACTER_1 = "dotzy_char1";
	public const string DOTZY_CHARACTER_2 = "dotzy_char2";
	public const string DOTZY_CHARACTER_3 = "dotzy_char3";
	public const string DOTZY_CHARACTER_4 = "dotzy_char4";
	public const string DOTZY_CHARACTER_5 = "dotzy_char5";
	public const string DOTZY_CHARACTER_6 = "dotzy_char6";
	public const string DOTZY_CHARACTER_7 = "dotzy_char7";
	public const string DOTZY_CHARACTER_8 = "dotzy_char8";
	public const string DOTZY_CHARACTER_9 = "dotzy_char9";

	/// <summary>
	/// The constant is spelled NAILIT, but the value keeps the underscore (nail_it_char0 to
	/// nail_it_char9), which matches the Messages key nail_it.
	/// </summary>
	public const string NAILIT_CHARACTER_0 = "nail_it_char0";
	public const string NAILIT_CHARACTER_1 = "nail_it_char1";
	public const string NAILIT_CHARACTER_2 = "nail_it_char2";
	public const string NAILIT_CHARACTER_3 = "nail_it_char3";
	public const string NAILIT_CHARACTER_4 = "nail_it_char4";
	public const string NAILIT_CHARACTER_5 = "nail_it_char5";
	public const string NAILIT_CHARACTER_6 = "nail_it_char6";
	public const string NAILIT_CHARACTER_7 = "nail_it_char7";
	public const string NAILIT_CHARACTER_8 = "nail_it_char8";
	public const string NAILIT_CHARACTER_9 = "nail_it_char9";

	/// <summary>
	/// Stairway, Qubely, Ringle and Mad Head run to index 10, giving eleven IDs each, so code that
	/// walks a game's characters cannot assume ten per game.
	/// </summary>
	public const string STAIRWAY_CHARACTER_0 = "stairway_char0";
	public const string STAIRWAY_CHARACTER_1 = "stairway_char1";
	public const string STAIRWAY_CHARACTER_2 = "stairway_char2";
	public const string STAIRWAY_CHARACTER_3 = "stairway_char3";
	public const string STAIRWAY_CHARACTER_4 = "stairway_char4";
	public const string STAIRWAY_CHARACTER_5 = "stairway_char5";
	public const string STAIRWAY_CHARACTER_6 = "stairway_char6";
	public const string STAIRWAY_CHARACTER_7 = "stairway_char7";
	public const string STAIRWAY_CHARACTER_8 = "stairway_char8";
	public const string STAIRWAY_CHARACTER_9 = "stairway_char9";
	public const string STAIRWAY_CHARACTER_10 = "stairway_char10";

	public const string QUBELY_CHARACTER_0 = "qubely_char0";
	public const string QUBELY_CHARACTER_1 = "qubely_char1";
	public const string QUBELY_CHARACTER_2 = "qubely_char2";
	public const string QUBELY_CHARACTER_3 = "qubely_char3";
	public const string QUBELY_CHARACTER_4 = "qubely_char4";
	public const string QUBELY_CHARACTER_5 = "qubely_char5";
	public const string QUBELY_CHARACTER_6 = "qubely_char6";
	public const string QUBELY_CHARACTER_7 = "qubely_char7";
	public const string QUBELY_CHARACTER_8 = "qubely_char8";
	public const string QUBELY_CHARACTER_9 = "qubely_char9";
	public const string QUBELY_CHARACTER_10 = "qubely_char10";

	public const string RINGLE_CHARACTER_0 = "ringle_char0";
	public const string RINGLE_CHARACTER_1 = "ringle_char1";
	public const string RINGLE_CHARACTER_2 = "ringle_char2";
	public const string RINGLE_CHARACTER_3 = "ringle_char3";
	public const string RINGLE_CHARACTER_4 = "ringle_char4";
	public const string RINGLE_CHARACTER_5 = "ringle_char5";
	public const string RINGLE_CHARACTER_6 = "ringle_char6";
	public const string RINGLE_CHARACTER_7 = "ringle_char7";
	public const string RINGLE_CHARACTER_8 = "ringle_char8";
	public const string RINGLE_CHARACTER_9 = "ringle_char9";
	public const string RINGLE_CHARACTER_10 = "ringle_char10";

	/// <summary>
	/// The value spells the game name as mad_head, with an underscore between the words.
	/// </summary>
	public const string MAD_HEAD_CHARACTER_0 = "mad_head_char0";
	public const string MAD_HEAD_CHARACTER_1 = "mad_head_char1";
	public const string MAD_HEAD_CHARACTER_2 = "mad_head_char2";
	public const string MAD_HEAD_CHARACTER_3 = "mad_head_char3";
	public const string MAD_HEAD_CHARACTER_4 = "mad_head_char4";
	public const string MAD_HEAD_CHARACTER_5 = "mad_head_char5";
	public const string MAD_HEAD_CHARACTER_6 = "mad_head_char6";
	public const string MAD_HEAD_CHARACTER_7 = "mad_head_char7";
	public const string MAD_HEAD_CHARACTER_8 = "mad_head_char8";
	public const string MAD_HEAD_CHARACTER_9 = "mad_head_char9";
	public const string MAD_HEAD_CHARACTER_10 = "mad_head_char10";

	/// <summary>
	/// Tunnel and the groups after it stop at index 9 again.
	/// </summary>
	public const string TUNNEL_CHARACTER_0 = "tunnel_char0";
	public const string TUNNEL_CHARACTER_1 = "tunnel_char1";
	public const string TUNNEL_CHARACTER_2 = "tunnel_char2";
	public const string TUNNEL_CHARACTER_3 = "tunnel_char3";
	public const string TUNNEL_CHARACTER_4 = "tunnel_char4";
	public const string TUNNEL_CHARACTER_5 = "tunnel_char5";
	public const string TUNNEL_CHARACTER_6 = "tunnel_char6";
	public const string TUNNEL_CHARACTER_7 = "tunnel_char7";
	public const string TUNNEL_CHARACTER_8 = "tunnel_char8";
	public const string TUNNEL_CHARACTER_9 = "tunnel_char9";

	public const string DUCKLING_CHARACTER_0 = "duckling_char0";
	public const string DUCKLING_CHARACTER_1 = "duckling_char1";
	public const string DUCKLING_CHARACTER_2 = "duckling_char2";
	public const string DUCKLING_CHARACTER_3 = "duckling_char3";
	public const string DUCKLING_CHARACTER_4 = "duckling_char4";
	public const string DUCKLING_CHARACTER_5 = "duckling_char5";
	public const string DUCKLING_CHARACTER_6 = "duckling_char6";
	public const string DUCKLING_CHARACTER_7 = "duckling_char7";
	public const string DUCKLING_CHARACTER_8 = "duckling_char8";
	public const string DUCKLING_CHARACTER_9 = "duckling_char9";

	public const string BUMBLE_UP_CHARACTER_0 = "bumble_up_char0";
	public const string BUMBLE_UP_CHARACTER_1 = "bumble_up_char1";
	public const string BUMBLE_UP_CHARACTER_2 = "bumble_up_char2";
	public const string BUMBLE_UP_CHARACTER_3 = "bumble_up_char3";
	public const string BUMBLE_UP_CHARACTER_4 = "bumble_up_char4";
	public const string BUMBLE_UP_CHARACTER_5 = "bumble_up_char5";
	public const string BUMBLE_UP_CHARACTER_6 = "bumble_up_char6";
	public const string BUMBLE_UP_CHARACTER_7 = "bumble_up_char7";
	public const string BUMBLE_UP_CHARACTER_8 = "bumble_up_char8";
	public const string BUMBLE_UP_CHARACTER_9 = "bumble_up_char9";

	public const string TICKY_TAP_CHARACTER_0 = "ticky_tap_char0";
	public const string TICKY_TAP_CHARACTER_1 = "ticky_tap_char1";
	public const string TICKY_TAP_CHARACTER_2 = "ticky_tap_char2";
	public const string TICKY_TAP_CHARACTER_3 = "ticky_tap_char3";
	public const string TICKY_TAP_CHARACTER_4 = "ticky_tap_char4";
	public const string TICKY_TAP_CHARACTER_5 = "ticky_tap_char5";
	public const string TICKY_TAP_CHARACTER_6 = "ticky_tap_char6";
	public const string TICKY_TAP_CHARACTER_7 = "ticky_tap_char7";
	public const string TICKY_TAP_CHARACTER_8 = "ticky_tap_char8";
	public const string TICKY_TAP_CHARACTER_9 = "ticky_tap_char9";

	public const string SWING_DWING_CHARACTER_0 = "swing_dwing_char0";
	public const string SWING_DWING_CHARACTER_1 = "swing_dwing_char1";
	public const string SWING_DWING_CHARACTER_2 = "swing_dwing_char2";
	public const string SWING_DWING_CHARACTER_3 = "swing_dwing_char3";
	public const string SWING_DWING_CHARACTER_4 = "swing_dwing_char4";
	public const string SWING_DWING_CHARACTER_5 = "swing_dwing_char5";
	public const string SWING_DWING_CHARACTER_6 = "swing_dwing_char6";
	public const string SWING_DWING_CHARACTER_7 = "swing_dwing_char7";
	public const string SWING_DWING_CHARACTER_8 = "swing_dwing_char8";
	public const string SWING_DWING_CHARACTER_9 = "swing_dwing_char9";
}
