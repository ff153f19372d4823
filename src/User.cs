/*
 * Data holder for a username and an email; the empty constructor leaves both null.
 */
using UnityEngine;
using Firebase.Database;
using Firebase.Unity.Editor;

public class User
{
    public string username;
    public string email;

    public User()
    {
    }
    public User(string username, string email)
    {
        this.username = username;
        this.email = email;
    }
}
