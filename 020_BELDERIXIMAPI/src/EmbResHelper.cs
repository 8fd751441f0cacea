using Autodesk.Map.IM.Forms;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.API
{
    /// <summary>
    /// Helper for resources embedded in the calling assembly, looked up under its Resources folder.
    /// </summary>
    public class EmbResHelper
    {
        /// <summary>
        /// Gibt einen Stream auf das kleine Logo aus den Ressourcen zurück.
        /// </summary>
        public static Stream GetNORLAVANLogoSmall()
        {
            // The resource must be embedded as "<assembly name>.Resources.BannerOptionPage.png",
            // or the stream comes back null.
            return GetResourceStream("BannerOptionPage.png");
        }

        public static System.Drawing.Bitmap GetLogoSmallBitmap()
        {
            // The caller owns the returned bitmap and should dispose it.
            return new System.Drawing.Bitmap(GetResourceStream("BannerOptionPage.png"));
        }
       
        /// <summary>
        /// Gibt als Ergebnis einen Stream auf die angegebene Datei zurück. Innerhalb der Anwendung ist das der absolute Name (z.B. "Namespacename.ResourceFolder.FileName.ext")
        /// </summary>
        /// <param name="embeddedFileName">Dateiname der zu holenden Datei. Px: Document.mbin oder Features.csv</param>
        /// <returns></returns>
        private static Stream GetResourceStream(string embeddedFileName)
        {
            // GetCallingAssembly resolves to whoever called this method, which is always this
            // class, so resources are looked up in this assembly.
            string project = System.Reflection.Assembly.GetCallingAssembly().GetName().Name;
            return System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(project + ".Resources." + embeddedFileName);
        }

        /// <summary>
        /// Schreibt den angegebenen Stream in die angegebene Datei.
        /// </summary>
        /// <param name="fileFullPath">Vollständiger Pfad der Zieldatei</param>
        /// <param name="stream"></param>
        public bool SaveStreamToFile(string fileFullPath, Stream stream)
        {
            // An empty source stream writes no file and reports false.
            if (stream.Length == 0)
            {
                return false;
            }

            // Datei wird gleich beim Schliessen des Streams wieder frei gegeben
            using (FileStream outputFileStream = System.IO.File.Create(fileFullPath, (int)stream.Length))
            {
                // Erstelle ein Speicherabbild der Datei
                Byte[] bytesInStream = new byte[stream.Length];
                // A single Read may return fewer bytes than requested; the rest of the buffer then
                // stays zero in the written file.
                stream.Read(bytesInStream, 0, bytesInStream.Length);
                // Schreibe das Speicherabbild raus
                outputFileStream.Write(bytesInStream, 0, bytesInStream.Length);
            }
            return true;
        }
    }
}
