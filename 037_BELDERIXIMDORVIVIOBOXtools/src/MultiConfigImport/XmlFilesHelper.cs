/*
 * Lets the user pick XML files and keeps only those that match an expected structure, and reads
 * one nested element value from an XML file. AddXmlFiles shows the file dialog through FilesDialog
 * and checks each chosen file with ValidateXmlFile before adding it.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System.Collections.Generic;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    internal static class XmlFilesHelper
    {
        /// <summary>
        /// Adds to and returns the same list passed in; files already in it or failing validation
        /// are skipped, and a cancelled dialog leaves it unchanged.
        /// </summary>
        internal static List<string> AddXmlFiles(List<string> files, string fileFilter, bool multiselect,
            string validationRootNodeName, string validationInnerNodeName, string validationInnerNodeValue)
        {
            foreach (var file in FilesDialog(fileFilter, multiselect))
            {
                if (ValidateXmlFile(file, validationRootNodeName, validationInnerNodeName, validationInnerNodeValue) &&
                    !files.Contains(file))
                    files.Add(file);
            }

            return files;
        }

        internal static string GetXmlNodeValue(string fileNamePath, string outerNode, string requestedNode)
        {
            string attributeValue = string.Empty;
            try
            {
                // Only direct children are searched: outerNode under the root, then requestedNode
                // under it. A missing node gives an empty string; an unreadable file, or a
                // repeated element name that makes SingleOrDefault throw, gives null.
                attributeValue = XDocument.Load(fileNamePath).Root
                                .Elements()
                                .SingleOrDefault(e => e.Name == outerNode)
                                ?.Elements()
                                ?.SingleOrDefault(e => e.Name == requestedNode)
                                ?.Value
                                ?? string.Empty;
            }
            catch
            {
                return null;
            }
            
            return attributeValue;
        }

        private static bool ValidateXmlFile(string fileNamePath, string rootNodeName, string innerNodeName, string innerNodeValue)
        {
            try
            {
                var documentRootElement = XDocument.Load(fileNamePath).Root;

                if (documentRootElement.Name.ToString() != rootNodeName)
                {
                    return false;
                }

                // Names are compared without a namespace, and only the first direct child with
                // that name is checked.
                var innerElement = documentRootElement.Elements().FirstOrDefault(e => e.Name == innerNodeName);
                if (innerElement == null)
                {
                    return false;
                }
                // Value joins all text inside the element, so this is a substring match, and an
                // empty innerNodeValue skips the check.
                if (!string.IsNullOrEmpty(innerNodeValue) && !innerElement.Value.ToString().Contains(innerNodeValue))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private static List<string> FilesDialog(string fileFilter, bool multiselect)
        {
            var openFileDialog = new OpenFileDialog { Filter = fileFilter, Multiselect = multiselect };

            if (multiselect)
            {
                openFileDialog.Title = Resources.SelectFilesDialogTitle;
            }
            else
            {
                openFileDialog.Title = Resources.SelectOneFileDialogTitle;
            }

            List<string> fileList = new List<string>();

            // Any result other than OK returns an empty list.
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                foreach (string fileName in openFileDialog.FileNames)
                {
                    fileList.Add(fileName);
                }
            }

            return fileList;
        }
    }
}
