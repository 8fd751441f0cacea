using System;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    /// <summary>
    /// Exception indicating that a table name has been mapped more than once.
    /// </summary>
    public class DuplicateTableMappingException : ParsingException
    {
        /// <summary>
        /// Kept apart from the message so callers can read the duplicated table name directly.
        /// </summary>
        private string name;

        internal DuplicateTableMappingException(string name)
            : base(String.Format(Properties.Resources.FoundDuplicateTableMapping, name))
        {
            this.name = name;
        }


        /// <summary>
        /// The name of the table that has been mapped more than once.
        /// </summary>
        [IndustryModelExceptionExtraInfo]
        public string TableName
        {
            get { return name; }
        }
    }
}
