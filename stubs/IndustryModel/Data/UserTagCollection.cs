// Stand-in for the Industry Model's user tags of a connection (TBConnection.UserTags): values that
// callers keep on the connection, by key.
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Doc;

namespace Autodesk.Map.IM.Data
{
    public class UserTagCollection
    {
        private readonly Dictionary<UserTagKey, object> tags = new Dictionary<UserTagKey, object>();

        public void Add(UserTagKey key, object value) => tags.Add(key, value);

        public void Add<T>(UserTagKey key, T value) => tags.Add(key, value);

        /// <summary>Adds the value, replacing one under the key when told to.</summary>
        public void Add(UserTagKey key, object value, bool replace)
        {
            if (replace)
            {
                tags[key] = value;
            }
            else
            {
                tags.Add(key, value);
            }
        }

        public bool ContainsKey(UserTagKey key) => tags.ContainsKey(key);

        /// <summary>The value of the key when there is one of that type.</summary>
        public bool TryGetValue<T>(UserTagKey key, out T value)
        {
            if (tags.TryGetValue(key, out var tag) && tag is T typed)
            {
                value = typed;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
