/*
 * Builds one analytics event as a readable name plus a string-keyed attribute map. The constructor
 * turns a CustomEventType into a fixed name and starts an empty map. Callers then assign any of
 * the write-only properties, each adding one entry under a spaced key, and read both back through
 * GetEventName and GetDictionary. Enum-valued attributes are stored as their member names, int
 * attributes as boxed ints, and the character as the given string. Each attribute can be set only
 * once per instance, because every setter calls Dictionary.Add, which throws ArgumentException on
 * a key already present.
 */
using System;
using System.Collections.Generic;

namespace KochavaAnalytics {
    public class CustomEvent {

        /// <summary>
        /// Filled by the property setters. It is created empty at the end of the constructor, and
        /// GetDictionary hands out this same instance, so entries added after that call still
        /// appear in the returned object.
        /// </summary>
        private Dictionary<string, object> dictionary;
        /// <summary>
        /// Chosen once in the constructor from the event type and not changed afterwards.
        /// </summary>
        private string eventName;

        /// <summary>
        /// Picks the name with a switch over the listed types. A value with no case falls to the
        /// default branch rather than failing, so an enum member without a case still builds an
        /// event, only with a placeholder name.
        /// </summary>
        public CustomEvent (CustomEventType customEventType) {
            switch (customEventType) {
                // Each name is the event type split into words. A threshold written as _N_ in the
                // enum appears as plain digits; for example, PlayedMoreThan_5_MinuteInFirstSession
                // gives 'Played More Than 5 Minute In First Session'.
                case CustomEventType.FirstOpen:
                    eventName = "First Open";
                    break;
                case CustomEventType.ThreeModesPlayedInFirstSession:
                    eventName = "Three Modes Played In First Session";
                    break;
                case CustomEventType.ThreeVideoAdWatchedInFirstSession:
                    eventName = "Three Video Ad Watched In First Session";
                    break;
                // First-session play time has three thresholds: 1, 5 and 10 minutes. Each
                // threshold is a separate event name rather than one event carrying the minutes as
                // an attribute.
                case CustomEventType.PlayedMoreThan_1_MinuteInFirstSession:
                    eventName = "Played More Than 1 Minute In First Session";
                    break;
                case CustomEventType.PlayedMoreThan_5_MinuteInFirstSession:
                    eventName = "Played More Than 5 Minute In First Session";
                    break;
                case CustomEventType.PlayedMoreThan_10_MinuteInFirstSession:
                    eventName = "Played More Than 10 Minute In First Session";
                    break;
                case CustomEventType.RemoveAdPurchased:
                    eventName = "Remove Ad Purchased";
                    break;
                case CustomEventType.UsedLanguageSettings:
                    eventName = "Used Language Settings";
                    break;
                case CustomEventType.UsedTrackOne:
                    eventName = "Used Track One";
                    break;
                case CustomEventType.UsedTrackTwo:
                    eventName = "Used Track Two";
                    break;
                case CustomEventType.UsedTrackThree:
                    eventName = "Used Track Three";
                    break;
                case CustomEventType.UsedTrackFour:
                    eventName = "Used Track Four";
                    break;
                case CustomEventType.UsedDailyFreeSpin:
                    eventName = "Used Daily Free Spin";
                    break;
                case CustomEventType.UsedSpinByRubies:
                    eventName = "Used Spin By Rubies";
                    break;
                case CustomEventType.FreeGiftFromHomeOffered:
                    eventName = "Free Gift From Home Offered";
                    break;
                case CustomEventType.FreeGiftFromHomeRedeemed:
                    eventName = "Free Gift From Home Redeemed";
                    break;
                // Video events are told apart only by name; any extra detail has to go through the
                // attribute setters.
                case CustomEventType.VideoView:
                    eventName = "Video View";
                    break;
                case CustomEventType.VideoViewedToSkipLevel:
                    eventName = "Video Viewed To Skip Level";
                    break;
                case CustomEventType.CharacterPurchasedWithVideo:
                    eventName = "Character Purchased With Video";
                    break;
                case CustomEventType.UsedLike:
                    eventName = "Used Like";
                    break;
                case CustomEventType.UsedRate:
                    eventName = "Used Rate";
                    break;
                case CustomEventType.OfferedRate:
                    eventName = "Offered Rate";
                    break;
                case CustomEventType.UsedLeaderboard:
                    eventName = "Used Leaderboard";
                    break;
                case CustomEventType.UsedAchievement:
                    eventName = "Used Achievement";
                    break;
                case CustomEventType.RedeemedCharacter:
                    eventName = "Redeemed Character";
                    break;

                case CustomEventType.PlayedInfiniteGamePlay:
                    eventName = "Played Infinite Game Play";
                    break;
                case CustomEventType.PlayedLevelGamePlay:
                    eventName = "Played Level Game Play";
                    break;
                case CustomEventType.ViewedHelp:
                    eventName = "Viewed Help";
                    break;

                // Per-mode play time has thresholds at 1, 5, 10, 15, 30 and 60 minutes. Unlike the
                // other names, 'GameMode' stays one word here, so anything matching these names
                // must use that exact spelling.
                case CustomEventType.PlayedGameModeMoreThan_1_Minute:
                    eventName = "Played GameMode More Than 1 Minute";
                    break;
                case CustomEventType.PlayedGameModeMoreThan_5_Minute:
                    eventName = "Played GameMode More Than 5 Minute";
                    break;
                case CustomEventType.PlayedGameModeMoreThan_10_Minute:
                    eventName = "Played GameMode More Than 10 Minute";
                    break;
                case CustomEventType.PlayedGameModeMoreThan_15_Minute:
                    eventName = "Played GameMode More Than 15 Minute";
                    break;
                case CustomEventType.PlayedGameModeMoreThan_30_Minute:
                    eventName = "Played GameMode More Than 30 Minute";
                    break;
                case CustomEventType.PlayedGameModeMoreThan_60_Minute:
                    eventName = "Played GameMode More Than 60 Minute";
                    break;

                // Level duration comes in bands. There are three 'Less Than' bounds in seconds
                // (10, 30, 45), followed by six 'More Than' bounds in minutes (1, 5, 10, 15, 30,
                // 60).
                case CustomEventType.PlayedLevelLessThan_10_Seconds:
                    eventName = "Played Level Less Than 10 Seconds";
                    break;
                case CustomEventType.PlayedLevelLessThan_30_Seconds:
                    eventName = "Played Level Less Than 30 Seconds";
                    break;
                case CustomEventType.PlayedLevelLessThan_45_Seconds:
                    eventName = "Played Level Less Than 45 Seconds";
                    break;
                case CustomEventType.PlayedLevelMoreThan_1_Minute:
                    eventName = "Played Level More Than 1 Minute";
                    break;
                case CustomEventType.PlayedLevelMoreThan_5_Minute:
                    eventName = "Played Level More Than 5 Minute";
                    break;
                case CustomEventType.PlayedLevelMoreThan_10_Minute:
                    eventName = "Played Level More Than 10 Minute";
                    break;
                case CustomEventType.PlayedLevelMoreThan_15_Minute:
                    eventName = "Played Level More Than 15 Minute";
                    break;
                case CustomEventType.PlayedLevelMoreThan_30_Minute:
                    eventName = "Played Level More Than 30 Minute";
                    break;
                case CustomEventType.PlayedLevelMoreThan_60_Minute:
                    eventName = "Played Level More Than 60 Minute";
                    break;
                // The three revival names describe an offered, accepted, redeemed sequence, but
                // this class imposes no order between them; each is a standalone event.
                case CustomEventType.RevivalVideoOffered:
                    eventName = "Revival Video Offered";
                    break;
                case CustomEventType.RevivalVideoAccepted:
                    eventName = "Revival Video Accepted";
                    break;
                case CustomEventType.RevivalVideoRedeemed:
                    eventName = "Revival Video Redeemed";
                    break;
                case CustomEventType.InterstitialAdDisplayed:
                    eventName = "Interstitial Ad Displayed";
                    break;
                case CustomEventType.CompletedLevel:
                    eventName = "Completed Level";
                    break;
                case CustomEventType.FailedToCompleteLevel:
                    eventName = "Failed To Complete Level";
                    break;
                case CustomEventType.ModeSwitchedAfterLevel:
                    eventName = "Mode Switched After Level";
                    break;
                case CustomEventType.LevelReplayedAfterCompletion:
                    eventName = "Level Replayed After Completion";
                    break;

                case CustomEventType.ModeSwitched:
                    eventName = "Mode Switched";
                    break;

                // Total play time has a threshold for every minute from 1 to 5, then 10, 15, 20,
                // 30 and 60.
                case CustomEventType.TotalGamePlayTimeMoreThan_1_Minute:
                    eventName = "Total Game Play Time More Than 1 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_2_Minute:
                    eventName = "Total Game Play Time More Than 2 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_3_Minute:
                    eventName = "Total Game Play Time More Than 3 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_4_Minute:
                    eventName = "Total Game Play Time More Than 4 Minute";
                    break;

                case CustomEventType.TotalGamePlayTimeMoreThan_5_Minute:
                    eventName = "Total Game Play Time More Than 5 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_10_Minute:
                    eventName = "Total Game Play Time More Than 10 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_15_Minute:
                    eventName = "Total Game Play Time More Than 15 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_20_Minute:
                    eventName = "Total Game Play Time More Than 20 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_30_Minute:
                    eventName = "Total Game Play Time More Than 30 Minute";
                    break;
                case CustomEventType.TotalGamePlayTimeMoreThan_60_Minute:
                    eventName = "Total Game Play Time More Than 60 Minute";
                    break;

                // Fallback for any type without a case. The enum member name gets a prefix, so a
                // member named X yields 'Undefined For: X' and the name is never left null.
                default:
                    eventName = "Undefined For: " + customEventType.ToString ();
                    break;
            }

            // Created after the switch. No branch throws, so every constructed event ends up with
            // a name and an empty map.
            dictionary = new Dictionary<string, object> ();
        }

        /// <summary>
        /// Never null, since every switch branch, including the default, assigns the name.
        /// </summary>
        public string GetEventName () {
            return eventName;
        }

        /// <summary>
        /// Returns the live map rather than a copy, so callers that change it change this event's
        /// attributes.
        /// </summary>
        public Dictionary<string, object> GetDictionary () {
            return dictionary;
        }

        /// <summary>
        /// There is no getter, so the value can only be read through GetDictionary under the key
        /// 'Character'. As with every setter below, a second assignment on the same instance throws
        /// from Dictionary.Add.
        /// </summary>
        public string Character {
            set { dictionary.Add ("Character", value); }
        }

        /// <summary>
        /// Stored as the enum member name, not its numeric value, so the map holds only strings and
        /// ints.
        /// </summary>
        public GameMode Mode {
            set { dictionary.Add ("Mode", value.ToString ()); }
        }

        /// <summary>
        /// Stored as a boxed int under the spaced key 'Level Number'; the key differs from the
        /// property name.
        /// </summary>
        public int LevelNumber {
            set { dictionary.Add ("Level Number", value); }
        }

        public LevelType LevelType {
            set { dictionary.Add ("Level Type", value.ToString ()); }
        }

        /// <summary>
        /// Minutes and Try keep the raw int value, with no range check, so zero or negative values
        /// are stored as given.
        /// </summary>
        public int Minutes {
            set { dictionary.Add ("Minutes", value); }
        }

        public int Try {
            set { dictionary.Add ("Try", value); }
        }

        public Scenes Scene {
            set { dictionary.Add ("Scene", value.ToString ()); }
        }

        /// <summary>
        /// The rate, revival and interstitial types are stored by member name, like Mode and Scene.
        /// </summary>
        public RateType RateType {
            set { dictionary.Add ("Rate Type", value.ToString ()); }
        }

        public RevivalType RevivalType {
            set { dictionary.Add ("Revival Type", value.ToString ()); }
        }

        public InterstitialType InterstitialType {
            set { dictionary.Add ("Interstitial Type", value.ToString ()); }
        }
    }
}
