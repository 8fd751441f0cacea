using System;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    /// <summary>
    /// Exception indicating that a topic name has been mapped more than once.
    /// </summary>
    public class DuplicateTopicMappingException : ParsingException
    {
        /// <summary>
        /// Kept apart from the message so callers can read the duplicated topic name directly.
        /// </summary>
        private string name;

        internal DuplicateTopicMappingException(string name)
            : base(String.Format(Properties.Resources.FoundDuplicateTopicMapping, name))
        {
            this.name = name;
        }


        /// <summary>
        /// The name of the topic that has been mapped more than once.
        /// </summary>
        [IndustryModelExceptionExtraInfo]
        public string TopicName
        {
            get { return name; }
        }
    }
}
