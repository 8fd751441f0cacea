namespace BELDERIX.IM.Data.Export.Excel.CSV
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// CSV Writer class
    /// </summary>
    public class CSVWriter
    {
        #region Fields

        /// <summary>
        /// Holds a <see cref="string"/> value containing the separator of csv file.
        /// </summary>
        private const string CSVSEPERATOR = ",";

        /// <summary>
        /// Holds a <see cref="char"/> value containing the text quote of csv file.
        /// </summary>
        private const char CSVTEXTQUOTE = '"';

        /// <summary>
        /// Holds a <see cref="string"/> value containing the file save path.
        /// </summary>
        private string fileSavePath;

        /// <summary>
        /// Holds a <see cref="StreamWriter"/> value containing the stream writer.
        /// </summary>
        private StreamWriter writer;

        #endregion Fields



        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CSVWriter"/> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public CSVWriter(string filePath)
        {
            this.fileSavePath = filePath;

            // StreamWriter opens the file here and overwrites any existing file at that path; the
            // handle stays open until Close is called.
            this.writer = new StreamWriter(this.fileSavePath);
        }

        #endregion Constructor



        #region Public methods

        /// <summary>
        /// Writes a row to the csv file
        /// </summary>
        /// <param name="items">The items of the row</param>
        public void WriteRow(IEnumerable<string> items)
        {
            if (this.writer == null)
            {
                return;
            }

            var rowItems = new List<string>();
            
            foreach (var item in items)
            {
                // Values that parse as int or double are written bare so spreadsheets read them as
                // numbers; everything else is treated as text and quoted.
                if (this.IsString(item))
                {
                    string txt = item;

                    txt = this.ReplaceSpecialChars(txt);

                    txt = this.AddQuotes(txt);

                    rowItems.Add(txt);
                }
                else
                {
                    rowItems.Add(item);
                }
            }

            // No trailing separator; a row with no items still writes an empty line.
            this.writer.WriteLine(string.Join(CSVSEPERATOR, rowItems));
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            // Safe to call more than once; rows written after Close will throw because the writer
            // field is not cleared.
            this.writer?.Close();
        }

        #endregion Public methods



        #region Private methods

        /// <summary>
        /// Determines whether the specified item is a string.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if the specified item is a string otherwise, <c>false</c>.
        /// </returns>
        private bool IsString(string item)
        {
            int intValue;

            // Parsing uses the current culture, so "1,5" can count as a number in some locales; any
            // value containing the separator is therefore treated as text so it gets quoted.
            if (item != null && item.Contains(CSVSEPERATOR))
            {
                return true;
            }

            if (int.TryParse(item, out intValue))
            {
                return false;
            }

            double doubleValue;

            if (double.TryParse(item, out doubleValue))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the special characters.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The changed text.</returns>
        private string ReplaceSpecialChars(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // Double quotes become single quotes instead of being doubled, so the output never
            // needs quote escaping; only the platform newline sequence is removed, so a lone '\n'
            // or '\r' survives.
            return text.Replace(CSVTEXTQUOTE, '\'').Replace(Environment.NewLine, "");
        }

        /// <summary>
        /// Adds the quotes. 
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The changed text.</returns>
        private string AddQuotes(string text)
        {
            // Empty or null text stays unquoted, giving an empty field between separators.
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return string.Format("{0}{1}{0}", CSVTEXTQUOTE, text);
        }

        #endregion Private methods
    }
}
