/*
 * Holds the game's shared string constants and lookup tables: storage keys for each mini-game,
 * external page URLs, leaderboard ids and achievement id tables. The KEY_HS_ and KEY_LS_ groups
 * have one entry per mini-game, and each game also has a LEADERBOARD_ID_ constant and an
 * ACHIEVEMENT_IDS_ dictionary, so adding a game means adding one of each. Everything is static, so
 * callers read it without an instance. The dictionaries are plain public static fields, so any
 * code can replace or modify them at runtime. BUNDLE_VERSION is computed again on each read from
 * the running app's identity.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CONSTANT 
{
    /// <summary>
    /// There are thirteen KEY_HS_ keys, one per mini-game. Each value is distinct, so two games
    /// never share a stored entry.
    /// </summary>
    public const string KEY_HS_DOTZY = "key_hs_dotzy";
    public const string KEY_HS_DROPPLE = "key_hs_dropple";
    public const string KEY_HS_DEGREE360 = "key_hs_degree360";
    public const string KEY_HS_NAIT_IT = "key_hs_nail_it";
    public const string KEY_HS_STAIRWAY = "key_hs_stairway";
    public const string KEY_HS_QUBELY = "key_hs_qubely";
    public const string KEY_HS_RINGLE = "key_hs_ringle";
    public const string KEY_HS_MAD_HEAD = "key_hs_mad_head";
    public const string KEY_HS_TUNNEL = "key_hs_tunnel";
    public const string KEY_HS_DUCKLING = "key_hs_duckling";
    public const string KEY_HS_BUMBLE_UP = "key_hs_bumble_up";
    public const string KEY_HS_TICKY_TAP = "key_hs_duck_ticky_tap";
    public const string KEY_HS_SWING_DWING = "key_hs_duck_swing_dwing";

    /// <summary>
    /// The matching KEY_LS_ set uses a key_ls_ prefix, so none of these values collide with the
    /// KEY_HS_ ones.
    /// </summary>
    public const string KEY_LS_DOTZY = "key_ls_dotzy";
    public const string KEY_LS_DROPPLE = "key_ls_dropple";
    public const string KEY_LS_DEGREE360 = "key_ls_degree360";
    public const string KEY_LS_NAIL_IT = "key_ls_nail_it";
    public const string KEY_LS_STAIRWAY = "key_ls_stairway";
    public const string KEY_LS_QUBELY = "key_ls_qubely";
    public const string KEY_LS_RINGLE = "key_ls_ringle";
    public const string KEY_LS_MAD_HEAD = "key_ls_mad_head";
    public const string KEY_LS_TUNNEL = "key_ls_tunnel";
    public const string KEY_LS_DUCKLING = "key_ls_duckling";
    public const string KEY_LS_BUMBLE_UP = "key_ls_bumble_up";
    public const string KEY_LS_TICKY_TAP = "key_ls_ticky_tap";
    public const string KEY_LS_SWING_DWING = "key_ls_swing_dwing";

    public const string FB_PAGE_LINK = "https://social.example/game-page";
    public const string STORE_URL = "https://store.example/apps/dev?id=0000000000000000000";
    public const string RATE_URL = "https://store.example/apps/details?id=com.example.game";

    /// <summary>
    /// One leaderboard id per mini-game, in the same order as the key groups above.
    /// </summary>
    public const string LEADERBOARD_ID_DOTZY = "YOUR_LEADERBOARD_ID_DOTZY";
    public const string LEADERBOARD_ID_DROPPLE = "YOUR_LEADERBOARD_ID_DROPPLE";
    public const string LEADERBOARD_ID_DEGREE360 = "YOUR_LEADERBOARD_ID_DEGREE360";
    public const string LEADERBOARD_ID_NAIL_IT = "YOUR_LEADERBOARD_ID_NAIL_IT";
    public const string LEADERBOARD_ID_STAIRWAY = "YOUR_LEADERBOARD_ID_STAIRWAY";
    public const string LEADERBOARD_ID_QUBELY = "YOUR_LEADERBOARD_ID_QUBELY";
    public const string LEADERBOARD_ID_RINGLE = "YOUR_LEADERBOARD_ID_RINGLE";
    public const string LEADERBOARD_ID_MAD_HEAD = "";
    public const string LEADERBOARD_ID_TUNNEL = "";
    public const string LEADERBOARD_ID_DUCKLING = "YOUR_LEADERBOARD_ID_DUCKLING";
    public const string LEADERBOARD_ID_BUMBLE_UP = "";
    public const string LEADERBOARD_ID_TICKY_TAP = "";
    public const string LEADERBOARD_ID_SWING_DWING = "";

    /// <summary>
    /// Each ACHIEVEMENT_IDS_ table maps an integer key to an achievement id; here the keys are 3,
    /// 6, 20 and 40. Reading the indexer with any other key, such as 10, throws
    /// KeyNotFoundException, so arbitrary values need TryGetValue or ContainsKey.
    /// </summary>
    public static Dictionary<int, string> ACHIEVEMENT_IDS_DOTZY = new Dictionary<int, string>
    {
        {3, "YOUR_ACHIEVEMENT_ID_DOTZY_3" },
        {6, "YOUR_ACHIEVEMENT_ID_DOTZY_6" },
        {20, "YOUR_ACHIEVEMENT_ID_DOTZY_20" },
        {40, "YOUR_ACHIEVEMENT_ID_DOTZY_40" },
    };
    /// <summary>
    /// Keys 10, 25, 250 and 500. Dictionary enumeration order is not guaranteed, so code that walks
    /// the entries in ascending order has to sort the keys first.
    /// </summary>
    public static Dictionary<int, string> ACHIEVEMENT_IDS_DROPPLE = new Dictionary<int, string>
    {
        {10, "YOUR_ACHIEVEMENT_ID_DROPPLE_10" },
        {25, "YOUR_ACHIEVEMENT_ID_DROPPLE_25" },
        {250, "YOUR_ACHIEVEMENT_ID_DROPPLE_250" },
        {500, "YOUR_ACHIEVEMENT_ID_DROPPLE_500" },
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_DEGREE360 = new Dictionary<int, string>
    {
        {10, "YOUR_ACHIEVEMENT_ID_DEGREE360_10" },
        {25, "YOUR_ACHIEVEMENT_ID_DEGREE360_25" },
        {200, "YOUR_ACHIEVEMENT_ID_DEGREE360_200" },
        {500, "YOUR_ACHIEVEMENT_ID_DEGREE360_500" },
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_NAIL_IT = new Dictionary<int, string>
    {
        {10, "YOUR_ACHIEVEMENT_ID_NAIL_IT_10" },
        {25, "YOUR_ACHIEVEMENT_ID_NAIL_IT_25" },
        {150, "YOUR_ACHIEVEMENT_ID_NAIL_IT_150" },
        {350, "YOUR_ACHIEVEMENT_ID_NAIL_IT_350" },
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_STAIRWAY = new Dictionary<int, string>
    {
        {10, "YOUR_ACHIEVEMENT_ID_STAIRWAY_10" },
        {25, "YOUR_ACHIEVEMENT_ID_STAIRWAY_25" },
        {100, "YOUR_ACHIEVEMENT_ID_STAIRWAY_100" },
        {250, "YOUR_ACHIEVEMENT_ID_STAIRWAY_250" },
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_QUBELY = new Dictionary<int, string>
    {
        {5,  "YOUR_ACHIEVEMENT_ID_QUBELY_5" },
        {25, "YOUR_ACHIEVEMENT_ID_QUBELY_25" },
        {100, "YOUR_ACHIEVEMENT_ID_QUBELY_100" },
        {250, "YOUR_ACHIEVEMENT_ID_QUBELY_250" },
    };
    /// <summary>
    /// Keys 25, 50, 250 and 500. This is the only table here with no key below 25.
    /// </summary>
    public static Dictionary<int, string> ACHIEVEMENT_IDS_RINGLE = new Dictionary<int, string>
    {
        {25, "YOUR_ACHIEVEMENT_ID_RINGLE_25" },
        {50, "YOUR_ACHIEVEMENT_ID_RINGLE_50" },
        {250, "YOUR_ACHIEVEMENT_ID_RINGLE_250" },
        {500, "YOUR_ACHIEVEMENT_ID_RINGLE_500" },

    };
    /// <summary>
    /// The MAD_HEAD, TUNNEL, BUMBLE_UP, TICKY_TAP and SWING_DWING tables share the same keys: 10,
    /// 25, 50 and 100.
    /// </summary>
    public static Dictionary<int, string> ACHIEVEMENT_IDS_MAD_HEAD = new Dictionary<int, string>
    {
        {10, ""},
        {25, ""},
        {50, ""},
        {100, ""},
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_TUNNEL = new Dictionary<int, string>
    {
        {10, ""},
        {25, ""},
        {50, ""},
        {100, ""},
    };
    /// <summary>
    /// Keys 10, 50, 200 and 400.
    /// </summary>
    public static Dictionary<int, string> ACHIEVEMENT_IDS_DUCKLING = new Dictionary<int, string>
    {
        {10, "YOUR_ACHIEVEMENT_ID_DUCKLING_10" },
        {50, "YOUR_ACHIEVEMENT_ID_DUCKLING_50" },
        {200, "YOUR_ACHIEVEMENT_ID_DUCKLING_200" },
        {400, "YOUR_ACHIEVEMENT_ID_DUCKLING_400" },
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_BUMBLE_UP = new Dictionary<int, string>
    {
        {10, ""},
        {25, ""},
        {50, ""},
        {100, ""},
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_TICKY_TAP = new Dictionary<int, string>
    {
        {10, ""},
        {25, ""},
        {50, ""},
        {100, ""},
    };
    public static Dictionary<int, string> ACHIEVEMENT_IDS_SWING_DWING = new Dictionary<int, string>
    {
        {10, ""},
        {25, ""},
        {50, ""},
        {100, ""},
    };

    /// <summary>
    /// Built on every read from Application.identifier and Application.version joined by an
    /// underscore. For example, identifier a.b.c with version 1.2 yields a.b.c_1.2.
    /// </summary>
    public static string BUNDLE_VERSION   //package id_version
    {
        get
        {
            return Application.identifier + "_" + Application.version; 
        }
    }
}
