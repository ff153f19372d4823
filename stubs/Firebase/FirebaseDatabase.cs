// Stand-in for Firebase Realtime Database (Firebase.Database, Firebase.Unity.Editor): no server, so nothing is read; writes are recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        /// <summary>
        /// Every value a transaction committed, with the path it was written to, in order.
        /// </summary>
        public static readonly List<(string Path, object Value)> Sent = new List<(string, object)>();

        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        static FirebaseDatabase()
        {
            UnityEngine.Engine.Resetting += Sent.Clear;
        }

        public DatabaseReference GetReference(string path)
        {
            return new DatabaseReference(path);
        }
    }

    /// <summary>
    /// A query at a path. ValueChanged would fire on data from the server; with no server it never fires.
    /// </summary>
    public class Query
    {
        protected readonly string path;

        internal Query(string path)
        {
            this.path = path;
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public Query OrderByChild(string path)
        {
            return new Query(this.path);
        }
    }

    public class DatabaseReference : Query
    {
        internal DatabaseReference(string path) : base(path)
        {
        }

        /// <summary>
        /// Runs the transaction on the locally known value (none) and records the value it commits;
        /// the task completes with no snapshot, as no server answers.
        /// </summary>
        public Task<DataSnapshot> RunTransaction(Func<MutableData, TransactionResult> transaction)
        {
            MutableData data = new MutableData();
            transaction(data);
            FirebaseDatabase.Sent.Add((path, data.Value));
            return Task.FromResult<DataSnapshot>(null);
        }
    }

    public class MutableData
    {
        public object Value { get; set; }
    }

    public class TransactionResult
    {
        public static TransactionResult Success(MutableData resultData)
        {
            return new TransactionResult();
        }
    }

    public class DatabaseError
    {
        public string Message { get; }
    }

    /// <summary>
    /// Data at a path: a value, and for a dictionary value its children by key.
    /// </summary>
    public class DataSnapshot
    {
        internal DataSnapshot(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                IDictionary dictionary = Value as IDictionary;
                return dictionary == null ? Enumerable.Empty<DataSnapshot>() : dictionary.Values.Cast<object>().Select(v => new DataSnapshot(v));
            }
        }

        public long ChildrenCount { get { return Children.LongCount(); } }

        public DataSnapshot Child(string path)
        {
            IDictionary dictionary = Value as IDictionary;
            return new DataSnapshot(dictionary != null && dictionary.Contains(path) ? dictionary[path] : null);
        }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public DatabaseError DatabaseError { get; }
        public DataSnapshot Snapshot { get; }
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        /// <summary>
        /// Names the database the editor would talk to; the stand-in talks to none.
        /// </summary>
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string databaseUrl)
        {
        }
    }
}
