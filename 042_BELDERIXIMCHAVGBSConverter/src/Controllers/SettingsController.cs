/*
 * Keeps the conversion settings loaded from Settings.Default and derives output file names and
 * paths from the chosen source file. The four mutation identifier setters save to Settings.Default
 * on every assignment, and Dispose or the finalizer saves once more. The constructor reads the
 * settings and then calls ResetData. SetConvertToMutationstable switches destination naming from
 * the source-file name to the configured format. The timestamp used in that format is taken on
 * first use and reused until ResetData clears it, so every file named in one conversion shares the
 * same stamp.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;
using System;
using System.Reflection;
using System.Windows.Media.Animation;

namespace BELDERIX.IM.CH.AVGBS.Converter.Controllers
{
    public class SettingsController : IDisposable
    {
        private string avMutationTID;
        private string avMutationsNummer;
        private string nbIdent;
        private string avMutationBeschrieb;
        private bool isConvertToAvgbsMutationtable;

        /// <summary>
        /// The default DateTime value means "not yet taken"; ReplaceDateTimeParams fills it on
        /// first use.
        /// </summary>
        private DateTime firstSetDateTime;

        /// <summary>
        /// Makes sure the settings are saved on the first Dispose call only, whether it comes from
        /// Dispose() or from the finalizer.
        /// </summary>
        private bool disposedValue;

        private string sourceFilePath = string.Empty;
        private string sourceFileName = string.Empty;
        private string sourceFileDirectory = string.Empty;

        private string xsdNamespace;
        /// <summary>
        /// Template with %...% placeholders for destination names; when it is empty,
        /// CreateNewDestinationFileName falls back to an autoGeneratetd_ name.
        /// </summary>
        internal string xmlDestinationFileNameFormat;

        /// <summary>
        /// Each assignment calls SaveSettings, so every change is written to Settings.Default at
        /// once.
        /// </summary>
        internal string AVMutationTID { get => avMutationTID;
            set { avMutationTID = value; SaveSettings();  }
        }
        internal string AVMutationsNummer { get => avMutationsNummer; set { avMutationsNummer = value; SaveSettings(); }  }
        internal string NBIdent { get => nbIdent; set { nbIdent = value; SaveSettings(); } }
        internal string AVMutationBeschrieb { get => avMutationBeschrieb;
            set { avMutationBeschrieb = value; SaveSettings(); }
        }
        /// <summary>
        /// Formats the date without a time, e.g. 2022-05-24.
        /// </summary>
        internal string EndeTechnischBereit => DateEndeTechnischBereit.ToString("yyyy-MM-dd");
        internal DateTime DateEndeTechnischBereit { get; set; }

        public SettingsController()
        {
            ReadSettings();

            // Must run after ReadSettings so the per-run state starts fresh: the end date is set
            // to today and the mutation-table mode is off.
            ResetData();
        }

        ~SettingsController()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns true only when TID, number, NBIdent and source path are all non-empty; the
        /// description and the namespace are not checked.
        /// </summary>
        internal bool CheckSettings()
        {
            if (string.IsNullOrEmpty(avMutationTID)) return false;

            if (string.IsNullOrEmpty(avMutationsNummer)) return false;

            if (string.IsNullOrEmpty(nbIdent)) return false;

            if (string.IsNullOrEmpty(sourceFilePath)) return false;

            return true;
        }

        internal void ResetData()
        {
            isConvertToAvgbsMutationtable = false;
            DateEndeTechnischBereit = DateTime.Now;
            // Sets the sentinel that ReplaceDateTimeParams tests, so the next generated name takes
            // a new timestamp.
            firstSetDateTime = new DateTime();
        }

        /// <summary>
        /// One-way switch: only ResetData turns the mode off again.
        /// </summary>
        internal void SetConvertToMutationstable()
        {
            if (!isConvertToAvgbsMutationtable)
                isConvertToAvgbsMutationtable = true;
        }

        /// <summary>
        /// Both the explicit and the finalizer path save the settings; the flag then blocks any
        /// second save.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                SaveSettings();

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
        }

        /// <summary>
        /// SaveSettings writes back only the four mutation fields, so the namespace and the name
        /// format are only ever read here.
        /// </summary>
        private void ReadSettings()
        {
            avMutationTID = Settings.Default.AVMutationTID;
            avMutationsNummer = Settings.Default.AVMutationsNummer;
            nbIdent = Settings.Default.NBIdent;
            avMutationBeschrieb = Settings.Default.AVMutationBeschrieb;
            xsdNamespace = Settings.Default.XSDNamespace;
            xmlDestinationFileNameFormat = Settings.Default.XMLDestinationFileNameFormat;
        }

        private void SaveSettings()
        {
            Settings.Default.AVMutationTID = avMutationTID;
            Settings.Default.AVMutationsNummer = avMutationsNummer;
            Settings.Default.NBIdent = nbIdent;
            Settings.Default.AVMutationBeschrieb = avMutationBeschrieb;
            Settings.Default.Save();
        }

        /// <summary>
        /// Falls back to the INTERLIS 2.2 namespace when the setting is null or empty.
        /// </summary>
        internal string GetXSDNamespace()
        {
            if (string.IsNullOrEmpty(xsdNamespace))
                return "http://www.interlis.ch/INTERLIS2.2";

            return xsdNamespace;
        }

        internal string SourceFilePath
        {
            get => sourceFilePath;
            set
            {
                if(string.IsNullOrEmpty(value))
                {
                    sourceFilePath = string.Empty;
                    sourceFileDirectory = string.Empty;

                    return;
                }

                sourceFilePath = value;
                // The directory is kept separately because every destination path is combined with
                // it; e.g. C:\data\a.xml gives C:\data.
                sourceFileDirectory = System.IO.Path.GetDirectoryName(sourceFilePath);
                sourceFileName = System.IO.Path.GetFileName(sourceFilePath);
            }
        }

        internal string GetSourceFileName() { return sourceFileName; }

        /// <summary>
        /// Outputs are placed next to the source file.
        /// </summary>
        internal string GetAvgbsDestinationFilePath() { return System.IO.Path.Combine(sourceFileDirectory, GetDestinationFileName("xml")); }

        internal string GetZipDestinationFilePath() { return System.IO.Path.Combine(sourceFileDirectory, GetDestinationFileName("zip")); }
        internal string GetPdfDestinationFilePath() { return System.IO.Path.Combine(sourceFileDirectory, GetDestinationFileName("pdf")); }

        /// <summary>
        /// Unlike GetPdfDestinationFilePath, this always uses the configured format, even when the
        /// mutation-table mode is off.
        /// </summary>
        internal string GetPdfDestinationFileName() {  return CreateNewDestinationFileName("pdf"); }

        internal string GetXpsDestinationFileName()
        {
            return GetDestinationFileName("xps");
        }

        /// <summary>
        /// In mutation-table mode the configured format wins. Otherwise a source name ending in
        /// "xml" (case-sensitive, dot not checked) has ".xml" replaced: "parcel.xml" with "pdf"
        /// gives "parcel.pdf". Any other name gives e.g. "Konvertiert_20220524185621.pdf", and that
        /// stamp is the current time on each call.
        /// </summary>
        private string GetDestinationFileName(string extension)
        {
            if (isConvertToAvgbsMutationtable)
                return CreateNewDestinationFileName(extension);

            var sourceFilename = GetSourceFileName();

            if (sourceFilename.EndsWith("xml"))
                return sourceFilename.Replace(".xml", $".{extension}");

            return string.Format("Konvertiert_{0}.{1}", GetDateTimeForFileName(), extension);
        }

        private string GetDateTimeForFileName()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// With the format "%NBIdent%_%D%", NBIdent "12" and a stamp of 2022-05-24, the result is
        /// "12_20220524.xml" for "xml". Settings placeholders are replaced before date ones.
        /// </summary>
        private string CreateNewDestinationFileName(string extension)
        {
            if (string.IsNullOrEmpty(xmlDestinationFileNameFormat))
                return string.Format("autoGeneratetd_{0}.{1}", GetDateTimeForFileName(), extension);
                
            var fileName = xmlDestinationFileNameFormat;
            fileName = ReplaceSettingsParams(fileName);
            fileName = ReplaceDateTimeParams(fileName);

            return $"{fileName}.{extension}";
        }

        private string ReplaceSettingsParams(string fileName)
        {
            fileName = fileName.Replace("%AVMutationTID%", avMutationTID);
            fileName = fileName.Replace("%AVMutationsNummer%", avMutationsNummer);
            fileName = fileName.Replace("%NBIdent%", nbIdent);

            return fileName;
        }

        private string ReplaceDateTimeParams(string fileName)
        {
            // The stamp is taken once, so later names in the same run match earlier ones.
            if (firstSetDateTime.Equals(new DateTime()))
                firstSetDateTime = DateTime.Now;

            fileName = fileName.Replace("%DT%", firstSetDateTime.ToString("yyyyMMddHHmmss")); // zB. 20220524185621
            fileName = fileName.Replace("%DTs%", firstSetDateTime.ToString("yyyy-MM-dd HH:mm:ss")); // zB. 2022-05-24 18:56:21
            fileName = fileName.Replace("%D%", firstSetDateTime.ToString("yyyyMMdd")); // zB. 20220524
            fileName = fileName.Replace("%Ds%", firstSetDateTime.ToString("yyyy-MM-dd")); // zB. 2022-05-24

            return fileName;
        }

        internal string GetAssemblyVersionString()
        {
            var v = Assembly.GetExecutingAssembly().GetName().Version;
            return $"Version: {v.Major}.{v.Minor}.{v.Build}";
        }

    }
}
