using System;
using System.Collections.Generic;
using System.Drawing;
using static System.Environment;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings
{
    /// <summary>
    /// One symbol entry: database fields plus the data loaded from its XML file, with collected
    /// validation errors.
    /// </summary>
    public class Setting
    {
        #region Data
        /// <summary>
        /// the key of the setting in the database
        /// </summary>
        internal string Itemkey;
        /// <summary>
        /// the dependency of the setting (system or user)
        /// </summary>
        internal string UserId;
        /// <summary>
        /// the name of the setting
        /// </summary>
        internal string Name;
        /// <summary>
        /// the type of the setting
        /// </summary>
        internal Types Type;
        /// <summary>
        /// the filename of the saved setting
        /// </summary>
        internal string FileName;
        /// <summary>
        /// determines whether the entry is default for the given type
        /// </summary>
        internal bool isDefault;
        /// <summary>
        /// the color of the symbol
        /// </summary>
        internal Color SymbolColor;
        /// <summary>
        /// version of the xml setting
        /// </summary>
        internal Version Version;
        /// <summary>
        /// the name which was given when the symbol was created
        /// </summary>
        internal string DefaultName;
        /// <summary>
        /// the settings themselves
        /// </summary>
        internal XElement Xml;
        #endregion

        internal void SetType(string type)
        {
            // Parsing ignores case; unknown, empty or null text yields Types.Null, which the
            // validators report as invalid type.
            Type = Type = !Enum.TryParse(type, true, out Types result) ? Types.Null : result;
        }

        #region ErrorHandling
        private readonly List<string> errors = new List<string>();

        public bool HasErrors()
        {
            return errors.Count > 0;
        }

        /// <summary>
        /// Adds an error for each failed check rather than stopping at the first, so all problems
        /// are reported together.
        /// </summary>
        public bool IsDbValid(string repoPath)
        {
            bool isValid = true;

            if (Type == Types.Null)
            {
                isValid = false;
                AddException(Properties.Resources.Setting_IsDbValid_ErrInvalidType);
            }

            // A null FileName makes Path.Combine throw, so this expects the database entry to
            // supply one.
            if (!File.Exists(Path.Combine(repoPath, FileName)))
            {
                isValid = false;
                AddException(Properties.Resources.Setting_IsDbValid_ErrFileDoesNotExist);
            }

            return isValid;
        }

        /// <summary>
        /// Meant to run after the XML file is read; errors add to those from IsDbValid and are
        /// never cleared here.
        /// </summary>
        public bool IsXmlValid()
        {
            bool isValid = true;

            if (Type == Types.Null)
            {
                isValid = false;
                AddException(Properties.Resources.Setting_IsDbValid_ErrInvalidType);
            }

            if (string.IsNullOrEmpty(DefaultName))
            {
                isValid = false;
                AddException(Properties.Resources.Setting_IsXmlValid_ErrXMLDefaultnameIsEmpty);
            }

            if (Xml == null)
            {
                isValid = false;
                AddException(Properties.Resources.Setting_IsXmlValid_ErrSymbolInstanceNotFoundInXML);
            }

            return isValid;
        }

        public string ValidationErrors()
        {
            return string.Join(NewLine, errors);
        }

        public void AddException(Exception exception)
        {
            errors.Add(exception.ToString());
        }

        public void AddException(string exception)
        {
            errors.Add(exception);
        }

        public void ClearErrors()
        {
            errors.Clear();
        }
        #endregion

        public enum Types
        {
            /// <summary>
            /// Null is the marker for an unparsed type and must stay out of valid types.
            /// </summary>
            Point, Line, Area, Text, Null
        }
    }
}
