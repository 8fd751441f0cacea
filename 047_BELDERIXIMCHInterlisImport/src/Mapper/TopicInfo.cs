/*
 * Identifies a topic by its chain of parent topics and compares topics by that full path of names,
 * outermost first. Equals means CompareTo returns zero, and a null argument sorts after any
 * instance.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class TopicInfo : IComparable<TopicInfo>, IEquatable<TopicInfo>
    {
        private TopicInfo parent;
        private ITopic topic;

        public TopicInfo(TopicInfo parent, ITopic topic)
        {
            if (topic == null)
                throw new ArgumentNullException("topic");

            this.parent = parent;
            this.topic = topic;
        }

        public ITopic Topic
        {
            get { return topic; }
        }

        public TopicInfo Parent
        {
            get { return parent; }
        }

        public int CompareTo(TopicInfo other)
        {
            if (other == null)
                return -1;

            var thisPath = GetPath();
            var otherPath = other.GetPath();
            // Names are compared with the invariant culture, case-sensitively. A path that is a
            // prefix of the other, such as M against M/N, sorts first with -1.
            do
            {
                var comparison = StringComparer.InvariantCulture.Compare(thisPath.Pop(), otherPath.Pop());
                if (comparison != 0)
                    return comparison;
                if (thisPath.Count == 0)
                    return (otherPath.Count == 0) ? 0 : -1;
            }
            while (otherPath.Count > 0);
            return 1;
        }

        public bool Equals(TopicInfo other)
        {
            return (CompareTo(other) == 0);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TopicInfo);
        }

        public override int GetHashCode()
        {
            // Hashes the topic's own name only; parent names are left to Equals.
            return topic.Name.GetHashCode();
        }

        private Stack<string> GetPath()
        {
            var path = new Stack<string>();
            // The topic's own name is pushed first, so it is popped last.
            path.Push(Topic.Name);
            for (var p = parent; p != null; p = p.parent)
                path.Push(p.Topic.Name);
            return path;
        }
    }
}
