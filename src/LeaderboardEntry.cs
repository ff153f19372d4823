/*
 * A leaderboard row pairing a uid with an integer score. ToDictionary copies both into a new
 * dictionary under the keys "uid" and "score"; the empty constructor leaves uid null and score
 * zero.
 */
using System.Collections.Generic;

public class LeaderboardEntry
{
    public string uid;
    public int score;

    public LeaderboardEntry()
    {
    }
    public LeaderboardEntry(string uid, int score)
    {
        this.uid = uid;
        this.score = score;
    }
    public Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> result = new Dictionary<string, object>();
        result["uid"] = uid;
        result["score"] = score;
        return result;
    }
}
