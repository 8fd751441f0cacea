using System;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    /// <summary>
    /// Exception indicating that a attribute name has been mapped more than once.
    /// </summary>
    public class DuplicateAttributeMappingException : ParsingException
    {
        /// <summary>
        /// Kept apart from the message so callers can read the duplicated attribute name directly.
        /// </summary>
        private string name;

        internal DuplicateAttributeMappingException(string name)
            : base(String.Format(Properties.Resources.FoundDuplicateAttributeMapping, name))
        {
            this.name = name;
        }


        /// <summary>
        /// The name of the attribute that has been mapped more than once.
        /// </summary>
        [IndustryModelExceptionExtraInfo]
        public string AttributeName
        {
            get { return name; }
        }
    }
}
