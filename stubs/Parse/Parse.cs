// Stand-in for the Parse cloud SDK (ParseObject, ParseUser): keys kept in memory; there is no Parse server, so no user is ever signed in and a save fails.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
    public class ParseObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly HashSet<string> dirty = new HashSet<string>();

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; dirty.Add(key); }
        }

        public bool IsKeyDirty(string key) { return dirty.Contains(key); }

        public Task SaveAsync()
        {
            return Task.FromException(new InvalidOperationException("no Parse server in the stand-in"));
        }
    }

    public class ParseUser : ParseObject
    {
        public static ParseUser CurrentUser { get { return null; } }
    }
}
