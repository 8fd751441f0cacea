using System;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    /// <summary>
    /// Exception indicating that an INTERLIS attribute has been mapped to multiple IndustryModel attributes.
    /// </summary>
    public class DuplicateTopobaseAttributeException : ParsingException
    {
        /// <summary>
        /// Kept apart from the message so callers can read the attribute name that was mapped more
        /// than once.
        /// </summary>
        private string name;

        internal DuplicateTopobaseAttributeException(string name)
            : base(String.Format(Properties.Resources.FoundDuplicateTopobaseAttributeMapping, name))
        {
            this.name = name;
        }


        /// <summary>
        /// The name of the INTERLIS attribute that has been mapped to multiple IndustryModel attributes.
        /// </summary>
        [IndustryModelExceptionExtraInfo]
        public string TopobaseAttributeName
        {
            get { return name; }
        }
    }
}
