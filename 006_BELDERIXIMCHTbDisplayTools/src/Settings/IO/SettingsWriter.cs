/*
 * Persists display-tool settings. The repository path, the user-symbol flag and the symbol entries
 * go into document-scoped document settings, while the last used color goes into user-scoped
 * application settings. Each symbol is stored under section BELDERIX.DISPLAYTOOLS.SYMBOLS, keyed
 * by its name, as a list of "Key: value" lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;


namespace BELDERIX.IM.CH.TbDisplayTools.Settings.IO
{
    public class SettingsWriter
    {
        private Document document;
        private string userID;

        public SettingsWriter(Document doc)
        {
            document = doc;
            userID = document.Application.UserId;
        }


        public void WriteRepoPath(string repoPath)
        {
            document.Settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Document, repoPath);
        }

        internal void WriteAllowUserSymbols(bool state)
        {
            document.Settings.Write("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Document, state);
        }

        internal void WriteSymbolSetting(string name, string type, string fileName, bool isDefault, Color color)
        {
            List<string> settingValues = new List<string>();
            settingValues.Add(String.Format("{0}: {1}", "Name", name));
            settingValues.Add(String.Format("{0}: {1}", "Type", type));
            settingValues.Add(String.Format("{0}: {1}", "FileName", fileName));
            // The boolean is written as "True" or "False".
            settingValues.Add(String.Format("{0}: {1}", "IsDefault", isDefault));
            // ToArgb packs the color into 32 bits, and "X4" pads to at least four hex digits.
            // Opaque red becomes "FFFF0000", while ARGB zero becomes "0000".
            settingValues.Add(String.Format("{0}: {1}", "Color", color.ToArgb().ToString("X4")));

            document.Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", name, Dependency.Document, settingValues.ToArray());
        }

        internal void RemoveSetting(string settingName)
        {
            // A null or empty name does nothing, and a missing entry is left alone.
            if (string.IsNullOrEmpty(settingName)) return;
            if (document.Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", settingName, Dependency.Document))
            {
                try
                {
                    // The entry is emptied first and then deleted. Exceptions from either call are
                    // swallowed, so a failed delete can leave an empty entry behind.
                    document.Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", settingName, Dependency.Document, new List<string>());
                    document.Settings.Delete("BELDERIX.DISPLAYTOOLS.SYMBOLS", settingName, Dependency.Document);
                }
                catch (Exception)
                { }
            }
        }

        internal void WriteLastUsedColor(Color color)
        {
            // Color.Empty writes nothing and keeps the previously stored color.
            if (color.IsEmpty) return;

            document.Application.Settings.Write("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User, color.ToArgb().ToString("X4"));
        }
    }
}
