using System;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    /// <summary>
    /// Exception indicating that a domain name has been mapped more than once.
    /// </summary>
    public class DuplicateDomainMappingException : ParsingException
    {
        /// <summary>
        /// Kept apart from the message so callers can read the duplicated domain name directly.
        /// </summary>
        private string name;

        internal DuplicateDomainMappingException(string name)
            : base(String.Format(Properties.Resources.FoundDuplicateDomainMapping, name))
        {
            this.name = name;
        }


        /// <summary>
        /// The name of the domain that has been mapped more than once.
        /// </summary>
        [IndustryModelExceptionExtraInfo]
        public string DomainName
        {
            get { return name; }
        }
    }
}
