/*
 * Keeps a local list of leaderboard lines in step with the "Leaders" database node and writes
 * scores to that node. Start subscribes to value changes of the node ordered by score, and every
 * change rebuilds the list in HandleValueChanged. Writes go through AddScoreToLeaders, which runs
 * a transaction that replaces any entry with the same email and then appends the new one. Start
 * must run before either public write method, because both use the reference it sets.
 */
using System.Collections;
using UnityEngine;
using Firebase.Database;
using Firebase.Unity.Editor;
using System.Collections.Generic;

public class MyScript : MonoBehaviour
{
    private DatabaseReference reference;
    private Query leadersByScore;
    ArrayList leaderBoard;

    private void Start()
    {
        leaderBoard = new ArrayList();
        // Points the default app at a database URL, which the editor needs to reach the database.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(Firebase.FirebaseApp.DefaultInstance, "https://sample-leaderboard.example/");
        reference = FirebaseDatabase.DefaultInstance.GetReference("Leaders");
        leadersByScore = reference.OrderByChild("score");
        leadersByScore.ValueChanged += HandleValueChanged;
    }
    private void OnDestroy()
    {
        // The null check covers the case where OnDestroy runs without Start having set up the
        // query.
        if (leadersByScore != null)
            leadersByScore.ValueChanged -= HandleValueChanged;
    }
    void GetLeaderBoardData()
    {
        foreach (string data in leaderBoard)
        {

        }
    }
    public void EnterDataToFirebase()
    {
        AddScoreToLeaders("MAC", 550, reference);
    }
    public void UpdateDataInFirebase()
    {
        AddScoreToLeaders("player@mail.example", 640, reference);
    }
    void HandleValueChanged(object sender, ValueChangedEventArgs args)
    {
        if (args.DatabaseError != null)
        {
            Debug.LogError(args.DatabaseError.Message);
            return;
        }
        // An error returns before this point and leaves the previous list untouched; otherwise the
        // list is rebuilt from scratch.
        leaderBoard.Clear();
        if (args.Snapshot != null && args.Snapshot.ChildrenCount > 0)
        {
            foreach (var childSnapshot in args.Snapshot.Children)
            {
                if (childSnapshot.Child("score") == null || childSnapshot.Child("score").Value == null)
                {
                    Debug.LogError("Bad data in sample.  Did you forget to call SetEditorDatabaseUrl with your project id?");
                    // The loop stops at the first child without a score, and the entries inserted
                    // before it stay in the list.
                    break;
                }
                else
                {
                    // Children arrive in ascending score order and each is inserted at the front,
                    // so the list ends up highest first: scores 550 then 640 give "640 ..."
                    // followed by "550 ...".
                    leaderBoard.Insert(0, childSnapshot.Child("score").Value.ToString() + "  " + childSnapshot.Child("email").Value.ToString());
                }
            }
        }
        GetLeaderBoardData();
    }
    public void AddScoreToLeaders(string email, long score, DatabaseReference leaderBoardRef)
    {
        leaderBoardRef.RunTransaction(mutableData =>
        {
            // Anything that is not a list, including no data, begins a new empty list, which the
            // write then stores in place of the old value.
            List<object> leaders = mutableData.Value as List<object>;

            if (leaders == null)
            {
                leaders = new List<object>();
            }
            else
            {
                // Only the last matching entry is remembered, so if duplicates already exist just
                // one of them is removed.
                object itemToRemove = null;
                foreach (var leader in leaders)
                {
                    if (leader is Dictionary<string, object>)
                    {
                        string leaderEmail = (string)((Dictionary<string, object>)leader)["email"];
                        // The entry with this email is removed before re-adding, so each email
                        // keeps one entry.
                        if (leaderEmail == email)
                        {
                            MonoBehaviour.print("MAC found");
                            itemToRemove = leader;
                        }
                        MonoBehaviour.print("Data :" + leaderEmail);
                    }
                }
                if (itemToRemove != null)
                {
                    leaders.Remove(itemToRemove);
                }
            }
            Dictionary<string, object> newLeader = new Dictionary<string, object>();
            newLeader["score"] = score;
            newLeader["email"] = email;

            // The new entry is appended at the end; ordering by score is left to the query.
            leaders.Add(newLeader);

            mutableData.Value = leaders;
            // Firebase can rerun this function when the data changed in the meantime, so the
            // prints can appear more than once.
            return TransactionResult.Success(mutableData);
        });
    }
}
