// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.UserTagKey: the key of a value a caller keeps
// on a connection (TBConnection.UserTags); keys of the same type are equal.
using System;

namespace Autodesk.Map.IM.Data.Doc
{
    public sealed class UserTagKey
    {
        public UserTagKey(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public override bool Equals(object obj) => obj is UserTagKey other && other.Type == Type;

        public override int GetHashCode() => Type.GetHashCode();
    }
}
