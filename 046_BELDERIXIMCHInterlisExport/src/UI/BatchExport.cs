/*
 * Runs an Interlis export from the console. Run reads the write-FIDs setting, then picks what to
 * export: a job's features, a perimeter's features, or everything. It then takes the model's
 * tables minus the excluded topics and tables, checks the output and log paths, and runs ItfExport
 * while a console status display shows progress. Any failing step writes to standard error and
 * ends Run early, so each later step only sees data that passed the earlier ones. A StreamWriter
 * subclass adds to an IExportStatusDisplay's LineCount on each WriteLine, and a value converter
 * turns an elapsed TimeSpan into hours-and-minutes text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Data;
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;

namespace BELDERIX.IM.CH.InterlisExport.UI
{
    /// <summary>
    /// The caller fills the public properties first, then calls Run, which reads all of them in a
    /// single pass.
    /// </summary>
    public class BatchExport : Client
    {
        /// <summary>
        /// Passed to IliModel.Get; if no configuration exists for this name, Run stops before any
        /// file is touched.
        /// </summary>
        public string IliModelName { get; set; }

        /// <summary>
        /// Topic names matched ignoring case; every table of an excluded topic is dropped. Null
        /// means nothing is excluded.
        /// </summary>
        public StringCollection ExcludeIliTopicNames { get; set; }

        /// <summary>
        /// Table names matched ignoring case, in every topic that was not already excluded. Null
        /// means nothing is excluded.
        /// </summary>
        public StringCollection ExcludeIliTableNames { get; set; }

        public string OutFile { get; set; }

        public string LogFile { get; set; }

        /// <summary>
        /// Only values of 1 or more count as set, and a set JobId wins over PerimeterId.
        /// </summary>
        public long JobId { get; set; }

        public long PerimeterId { get; set; }

        /// <summary>
        /// Copied onto the perimeter selection only when the selection comes from PerimeterId.
        /// </summary>
        public bool OnlyInsidePerimeter { get; set; }

        public BatchExport(TBConnection tbConnection)
            : base(tbConnection)
        {
            // -1 marks both ids as not set, so with neither assigned Run exports all data.
            PerimeterId = -1;
            JobId = -1;
        }

        public override void Run()
        {
            Console.WriteLine(Resources.ConsoleStartingInterlisExport);
            Console.WriteLine();

            Console.WriteLine(Resources.ConsoleReadingCommandLineArguments);
            var exportData = new ItfExportData(Connection);

            // write FIDs
            foreach (var tbSetting in Connection.TbSettings.GetThemeSettings(InterlisExportSettings.SETTINGS_THEMA))
            {
                // Only the first WRITE_FIDS entry is used, because every path after a match breaks
                // out. The key is compared ignoring case under the current culture.
                if (!tbSetting.Key.Equals(InterlisExportSettings.WRITE_FIDS, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                var writeFids = false;
                var writeFidsNumeric = 0;
                // A boolean is tried first, then an integer, where any value above zero means
                // true. For example "True" gives true, "2" gives true, "0" gives false, and "yes"
                // parses as neither and leaves WriteFids unchanged.
                if (bool.TryParse(tbSetting.Value, out writeFids))
                {
                    exportData.WriteFids = writeFids;
                    break;
                }
                if (!int.TryParse(tbSetting.Value, out writeFidsNumeric))
                {
                    break;
                }
                exportData.WriteFids = writeFidsNumeric > 0;
                break;
            }

            Console.WriteLine("Getting export perimeter");
            // A JobId of 1 or more takes precedence even when PerimeterId is also set. An id of 0
            // is treated the same as not set.
            if (JobId >= 1)
            {
                if (!GetJobSelectionData(exportData))
                {
                    return;
                }
            }
            else if (PerimeterId >= 1)
            {
                if (!GetPerimeterSelectionData(exportData))
                {
                    return;
                }
            }
            else
            {
                Console.WriteLine(Resources.ConsoleNeitherJobIdNorPerimeterIdSpecified);
                // With no job and no perimeter, every feature is selected rather than the run
                // being refused.
                exportData.FeatureSelection = new ItfExportData.ExportAllData(exportData);
            }
            Console.WriteLine();

            var iliModel = IliModel.Get(IliModelName, Connection);
            if (iliModel == null)
            {
                Console.Error.WriteLine(Resources.ConsoleNoConfigurationForModelFound, IliModelName);
                return;
            }
            exportData.IliModel = iliModel;
            // Must run after IliModel is assigned, because SetIliTables reads the topics from
            // exportData.IliModel.
            SetIliTables(exportData);

            try
            {
                // The FileInfo constructor throws on a null or empty path, or on an invalid one.
                // The catch turns that into a console error and ends the run.
                exportData.OutputFile = new FileInfo(OutFile);
                Console.WriteLine(Resources.ConsoleWriteOutputFilePath, exportData.OutputFile.FullName);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(Resources.ConsoleSpecifiedOutputFileInvalid, ex.Message);
                return;
            }

            try
            {
                exportData.LogFile = new FileInfo(LogFile);
                Console.WriteLine(Resources.ConsoleWriteLogFilePath, exportData.LogFile.FullName);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(Resources.ConsoleSpecifiedLogFileInvalid, ex.Message);
                return;
            }
            Console.WriteLine();

            string message;
            // Final consistency check over everything gathered so far; its message explains what
            // is missing.
            if (!exportData.IsValidData(out message))
            {
                Console.Error.WriteLine(Resources.ConsoleCommandLineOrConfigDataIncomplete, message);
                return;
            }

            var errorOccurred = false;
            var warningOccurred = false;
            Console.WriteLine(Resources.ConsoleExporting);
            // The using block disposes the status display on every exit, including the early
            // return when the export fails.
            using (var displayStatus = new CommandLineExportStatusDisplay(true))
            {
                displayStatus.WriteStatus();

                // perform export
                var export = new ItfExport(exportData);
                // The handler only records that a warning or an error happened; other levels are
                // ignored. The flags pick the closing message after the export.
                export.LogMessageOccurred += (sender, e) =>
                    {
                        switch (e.Level)
                        {
                            case LogLevel.Warning:
                                warningOccurred = true;
                                break;
                            case LogLevel.Error:
                                errorOccurred = true;
                                break;
                        }
                    };

                string runMessage;
                // A false result means the export could not finish; runMessage is shown on
                // standard error instead of a finished message.
                if (!export.Run(displayStatus, out runMessage))
                {
                    Console.WriteLine();
                    Console.Error.WriteLine(runMessage);
                    return;
                }

                // Processing ends here - display final status
                displayStatus.WriteStatus();
            }
            Console.WriteLine();

            // Errors outrank warnings: a run that logged both reports only that it finished with
            // errors.
            if (errorOccurred)
            {
                Console.Error.WriteLine(Resources.ConsoleFinishedWithErrors);
            }
            else if (warningOccurred)
            {
                Console.Error.WriteLine(Resources.ConsoleFinishedWithWarnings);
            }
            else
            {
                Console.WriteLine(Resources.ConsoleFinishedWithoutProblems);
            }
        }

        #region command line parameter parsing

        /// <summary>
        /// Looks up the job by JobId and makes it the feature selection. Returns false, after
        /// printing an error, when no job has that id.
        /// </summary>
        private bool GetJobSelectionData(ItfExportData exportData)
        {
            var departement = Connection.Jobs[JobId];
            if (departement == null)
            {
                Console.Error.WriteLine(Resources.ConsoleNoJobWithIDFound, JobId);
                return false;
            }

            Console.WriteLine(Resources.ConsoleUsePerimeterOfJob, departement.Name);
            var jobSelection = new ItfExportData.JobSelectionData(exportData);
            exportData.FeatureSelection = jobSelection;
            jobSelection.SelectedJob = departement;
            return true;
        }

        /// <summary>
        /// Reads the perimeter row with PerimeterId from TB_PERIMETER and makes its geometry the
        /// feature selection. Returns false when the table, the row or the geometry is missing, or
        /// when the geometry is neither a Polygon nor a MultiPolygon.
        /// </summary>
        private bool GetPerimeterSelectionData(ItfExportData exportData)
        {
            // read perimeter geometry
            var tbPerimeter = TableFactory.GetFactory(Connection).GetTable("TB_PERIMETER");
            if (tbPerimeter == null)
            {
                Console.Error.WriteLine(Resources.ConsoleCouldNotFindTable, "TB_PERIMETER");
                return false;
            }

            var row = tbPerimeter.GetRow(PerimeterId, true, true);
            if (row == null || row.Geometry == null)
            {
                Console.Error.WriteLine(Resources.ConsoleCouldNotFindPerimeterOrNoGeometry, PerimeterId);
                return false;
            }
            Console.WriteLine(Resources.ConsoleReadPerimeterWithID, tbPerimeter.Name, PerimeterId);

            var perimeterSelection = new ItfExportData.PerimeterSelectionData(exportData);
            exportData.FeatureSelection = perimeterSelection;

            // A single polygon is wrapped in a one-element MultiPolygon, so Perimeter always holds
            // a MultiPolygon. Any other geometry type is rejected.
            if (row.Geometry is Polygon)
            {
                perimeterSelection.Perimeter = new MultiPolygon(new[] { (Polygon)row.Geometry });
            }
            else if (row.Geometry is MultiPolygon)
            {
                perimeterSelection.Perimeter = (MultiPolygon)row.Geometry;
            }
            else
            {
                Console.Error.WriteLine(Resources.ConsoleInvalidPerimeterInExternalTable, PerimeterId);
                return false;
            }
            perimeterSelection.OnlyInsidePerimeter = OnlyInsidePerimeter;
            return true;
        }

        /// <summary>
        /// Builds the list of tables to export. It walks every topic of the model, skips excluded
        /// topics entirely, then skips excluded tables inside the remaining topics, keeping the
        /// model's order.
        /// </summary>
        private void SetIliTables(ItfExportData exportData)
        {
            // An ordinal, case-insensitive comparer makes "Topic" and "TOPIC" the same name;
            // duplicates in the input collapse into one entry.
            var iliTopicsExcluded = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (ExcludeIliTopicNames != null)
            {
                foreach (var iliTopicName in ExcludeIliTopicNames)
                {
                    iliTopicsExcluded.Put(iliTopicName);
                }
            }

            var iliTablesExcluded = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (ExcludeIliTableNames != null)
            {
                foreach (var iliTableName in ExcludeIliTableNames)
                {
                    iliTablesExcluded.Put(iliTableName);
                }
            }

            var selectedTables = new List<IliTable>();
            foreach (var iliTopic in exportData.IliModel.GetIliTopics())
            {
                if (iliTopicsExcluded.Contains(iliTopic.IliTopicName))
                {
                    continue;
                }

                foreach (var iliTable in iliTopic.GetIliTables())
                {
                    if (iliTablesExcluded.Contains(iliTable.IliTableName))
                    {
                        continue;
                    }
                    selectedTables.Add(iliTable);
                }
            }

            exportData.SetSelectedTables(selectedTables);
        }

        #endregion command line parameter parsing

        #region status displays

        /// <summary>
        /// Console progress display used by Run. The export fills in the counters, and the base
        /// class prints a line built by GetFormattedOutputMessage.
        /// </summary>
        private class CommandLineExportStatusDisplay : ConsoleStatusDisplay, IExportStatusDisplay
        {
            internal CommandLineExportStatusDisplay(bool timerEnabled)
                : base(timerEnabled)
            {
            }

            #region IExportStatusDisplay members

            public long FeatureCount { get; set; }

            public long LineCount { get; set; }

            public TimeSpan ElapsedTime { get; set; }

            /// <summary>
            /// Forwards to the base Status, so the text being processed is the status the base
            /// display shows.
            /// </summary>
            public string Processing
            {
                get { return Status; }
                set { Status = value; }
            }

            public string CurrentTopic { get; set; }

            public string CurrentTable { get; set; }

            #endregion IExportStatusDisplay members

            /// <summary>
            /// Picks the format by whether Processing has text. For example, at 40 percent with
            /// Processing null only the percentage format is used; with Processing set, the format
            /// also includes that text.
            /// </summary>
            protected override string GetFormattedOutputMessage(double percentageCompleted)
            {
                string outputMessage;
                if (string.IsNullOrEmpty(Processing))
                {
                    outputMessage = string.Format(CultureInfo.CurrentCulture,
                        Resources.ConsoleStatusDisplayFormatStringOnlyPercentage, percentageCompleted);
                }
                else
                {
                    outputMessage = string.Format(CultureInfo.CurrentCulture,
                        Resources.ConsoleStatusDisplayFormatStringWithProcessing, percentageCompleted, Processing);
                }
                return outputMessage;
            }
        }

        #endregion status displays
    }

    #region custom progress indicator classes

    /// <summary>
    /// StreamWriter that adds one to the status display's LineCount after each overridden WriteLine
    /// overload has written through the base writer. Write calls without a line end are not
    /// counted.
    /// </summary>
    internal class LineCountingStreamWriter : StreamWriter
    {
        private readonly IExportStatusDisplay statusDisplay;

        internal LineCountingStreamWriter(IExportStatusDisplay statusDisplay, string path, bool append,
            System.Text.Encoding encoding)
            : base(path, append, encoding)
        {
            // A null display is rejected, since every WriteLine override dereferences it.
            if (statusDisplay == null)
            {
                throw new ArgumentNullException("statusDisplay");
            }
            this.statusDisplay = statusDisplay;
        }

        internal LineCountingStreamWriter(IExportStatusDisplay statusDisplay, string path, bool append)
            : base(path, append)
        {
            if (statusDisplay == null)
            {
                throw new ArgumentNullException("statusDisplay");
            }
            this.statusDisplay = statusDisplay;
        }

        public override void WriteLine()
        {
            base.WriteLine();
            statusDisplay.LineCount++;
        }

        public override void WriteLine(char value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(char[] buffer)
        {
            base.WriteLine(buffer);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(char[] buffer, int index, int count)
        {
            base.WriteLine(buffer, index, count);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(bool value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(int value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(uint value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(long value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(ulong value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(float value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(double value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(decimal value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(string value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(object value)
        {
            base.WriteLine(value);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(string format, object arg0)
        {
            base.WriteLine(format, arg0);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(string format, object arg0, object arg1)
        {
            base.WriteLine(format, arg0, arg1);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(string format, object arg0, object arg1, object arg2)
        {
            base.WriteLine(format, arg0, arg1, arg2);
            statusDisplay.LineCount++;
        }

        public override void WriteLine(string format, params object[] arg)
        {
            base.WriteLine(format, arg);
            statusDisplay.LineCount++;
        }
    }

    [Obfuscation(Exclude = true)]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    [ValueConversion(typeof(DateTime), typeof(string))]
    internal class ElapsedTimeConverter : IValueConverter
    {
        #region IValueConverter Members

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Only for XAML")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dt = (TimeSpan)value;
            string minutesIndicator;
            // Minutes is the 0 to 59 part of the span, so 1 h 5 min gives 5 here, not 65. The unit
            // word is chosen as zero, singular or plural.
            switch (dt.Minutes)
            {
                case 0:
                    minutesIndicator = Resources.ZeroMinutesIndicator;
                    break;
                case 1:
                    minutesIndicator = Resources.OneMinuteIndicator;
                    break;
                default:
                    minutesIndicator = Resources.MoreThanOneMinutesIndicator;
                    break;
            }
            string hoursIndicator;
            // Whole hours come from the floor of TotalHours, so days are folded into hours. For
            // example 1 h 5 min gives TotalHours of about 1.08, floor 1, and the singular hour
            // word.
            switch ((int)Math.Floor(dt.TotalHours))
            {
                case 0:
                    hoursIndicator = null;
                    break;
                case 1:
                    hoursIndicator = Resources.OneHourIndicator;
                    break;
                default:
                    hoursIndicator = Resources.MoreThanOneHoursIndicator;
                    break;
            }
            string retVal;
            // Under one hour only the minutes are shown. For example 45 min is formatted as 45
            // with the plural minutes word.
            if (hoursIndicator == null)
            {
                retVal = string.Format(CultureInfo.CurrentCulture,
                    Resources.ConcatMinutes,
                    dt.Minutes, minutesIndicator);
            }
            else
            {
                // For example 1 h 5 min is formatted with hours 1, the singular hour word, minutes
                // 5 and the plural minutes word.
                retVal = string.Format(CultureInfo.CurrentCulture,
                    Resources.ConcatHoursAndMinutes,
                    (int)dt.TotalHours, hoursIndicator, dt.Minutes, minutesIndicator);
            }
            return retVal;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Only for XAML")]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion only goes one way, from time to text.
            throw new NotSupportedException();
        }

        #endregion IValueConverter Members
    }

    #endregion //custom progress indicator classes
}
