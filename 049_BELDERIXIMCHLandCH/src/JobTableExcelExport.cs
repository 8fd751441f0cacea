/*
 * Builds an Excel worksheet that cross-tabulates a pending job's old property numbers (columns)
 * against its new property numbers (rows), each cell holding the rounded area passed from an old
 * to a new property. CreateJobTable checks the connection and job and gathers the job's states and
 * segments into a JobInfo. It then starts a hidden Excel instance, runs the fill steps and then
 * the formatting steps, and finally shows Excel to the user. The fill steps share the worksheet,
 * the two counts and the number-to-row/column maps as fields, so they must run in FillContent's
 * order: the maps feed the intersections, and the rounding and total steps read back cells already
 * written. All positions derive from StartRow and StartCol, while rows 1 and 3 hold the
 * municipality and job name; the export runs under en-US culture, which is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using Excel = LateBindingApi.Excel;
using System.Reflection;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using System.Threading;
using System.Globalization;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// This class generates the job table in Excel
    /// </summary>
    internal class JobTableExcelExport
    {
        /// <summary>
        /// Excel instance, workbook and sheet created by CreateJobTable; every fill and format step
        /// writes through mWsh.
        /// </summary>
        Excel.Application mApp;
        Excel.Workbook mWbk;
        Excel.Worksheet mWsh;
        /// <summary>
        /// Set at the start of CreateJobTable; the municipality query and the job name read the
        /// selected job through it.
        /// </summary>
        TBConnection tbconnection;
        /// <summary>
        /// Old and new states and the segments between them; its state counts fix the size of the
        /// table.
        /// </summary>
        JobInfo jobinfo;

        #region // here are the factors that determine what the table looks like.

        /// <summary>
        /// Top-left anchor of the table: row StartRow holds the old numbers, StartRow + 1 the
        /// header texts, and new properties start at StartRow + 2. FillHeaders also writes to
        /// StartRow - 1, and rows 1 and 3 are fixed for municipality and job name, so StartRow must
        /// stay at 5 or more to avoid overwriting them.
        /// </summary>
        private int StartRow = 6;
        private int StartCol = 1;

        /// <summary>
        /// Map each old property number to its sheet column and each new number to its sheet row;
        /// FillIntersections looks segments up in them. Both sort with PropertyNumberComparer, so
        /// that comparer decides column and row order.
        /// </summary>
        private SortedDictionary<string, int> oldProperties;
        private SortedDictionary<string, int> newProperties;
        #endregion // nothing below here needs to change for this job to work

        #region 'Internal varaibles
        /// <summary>
        /// Counts of old and new properties, set in FillContent before any cell is written; the
        /// offsets of the rounding-difference and total rows and columns are all computed from
        /// them.
        /// </summary>
        int NumOldProp;
        int NumNewProp;
        #endregion // 'internal variables

#region  Methods

        /// <summary>
        /// Creates the job table in an Excel
        /// </summary>
        /// <param name="connection">Is a valid connection</param>
        internal void CreateJobTable(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            this.tbconnection = connection;

            // Only a job in pending state may be exported.
            if (!JobStateChecker.IsJobStateInPending(connection.Jobs.Selected))
            {
                throw new ApplicationException(Properties.Resources.ExceptionJobTableJobIsNotValid);
            }

            this.jobinfo = new JobInfo(
                connection,
                0.5);

            // At least one segment is needed, otherwise there are no intersections to tabulate.
            if ((this.jobinfo == null) || ((this.jobinfo != null) && (this.jobinfo.Segments.Count < 1)))
            {
                throw new ApplicationException(Properties.Resources.ExceptionJobTableNoIntersections);
            }

            // Saves the caller's culture and switches to en-US so the Excel calls and number
            // conversions in the export run under one fixed culture; the finally block restores it
            // even when a step throws.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                this.mApp = null;

                mApp = new Excel.Application();
                mApp.Visible = false;
                mApp.ScreenUpdating = true;

                this.mWbk = mApp.Workbooks.Add(System.Reflection.Missing.Value);
                // Excel collections are 1-based, so index 1 is the first sheet of the new
                // workbook.
                this.mWsh = mWbk.Worksheets[1];
                mWsh.Name = Properties.Resources.JobTable;

                FillContent();
                FormatTable();

                // Excel is shown only after all content and formatting are done; the reference is
                // then dropped without closing Excel, leaving the workbook open for the user.
                mApp.Visible = true;
                this.mApp = null;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ci;
            }
        }

        private void FillContent()
        {
            // Example with StartRow 6, StartCol 1, 2 old and 3 new properties: old numbers go in
            // columns 2–3 of row 6, and new numbers go in rows 8–10 of column 1. Rounding
            // differences go in column 4 and row 11, totals in column 5 and row 12. Both counts
            // are set first because each property step uses the other side's count for placement.
            NumNewProp = jobinfo.NewState.Count;
            NumOldProp = jobinfo.OldState.Count;
            FillOldPropertyNumbers(NumOldProp, StartRow, StartCol);
            FillNewPropertyNumbers(NumNewProp, StartRow, StartCol);
            FillIntersections(StartRow, StartCol);
            FillRoundingDifferences();
            FillAreaTotal();
            FillMunicipality();
            FillJobName();
        }

        private void FillOldPropertyNumbers(int NumOldProp, int StartRow, int StartCol)
        {
            // Keys are first copied into a sorted dictionary with placeholder 0, then walked by
            // position so ascending order yields consecutive columns, each placeholder being
            // replaced by its column. The old area goes in the totals row below the new rows,
            // which is why the field NumNewProp (not a parameter here) must already be set.
            oldProperties = new SortedDictionary<string, int>(new PropertyNumberComparer());
            foreach (string number in jobinfo.OldState.Keys)
            {
                oldProperties.Add(number, 0);
            }
            // order ascending. First one gets number 1.
            int curCol = StartCol + 1;
            for (int n = 0; n < oldProperties.Count; n++)
            {
                string number = oldProperties.ElementAt(n).Key;
                oldProperties[number] = curCol;
                mWsh.Cells.get_Item(StartRow, curCol).Value = number;
                // Area is rounded half away from zero, e.g. 12.5 becomes 13, and written as text;
                // format "#" turns a rounded 0 into an empty string.
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, curCol++).Value = Math.Round(jobinfo.OldState[number].AreaOld, 0, MidpointRounding.AwayFromZero).ToString("#");
            }
        }

        private void FillNewPropertyNumbers(int NumNewProp, int StartRow, int StartCol)
        {
            // Same scheme as the old side, but each new number gets a row starting two below
            // StartRow, and its area goes in the totals column to the right of the
            // rounding-difference column.
            newProperties = new SortedDictionary<string, int>(new PropertyNumberComparer());
            foreach (string number in jobinfo.NewState.Keys)
            {
                newProperties.Add(number, 0);
            }
            // order ascending. First one gets number 1.
            int curRow = StartRow + 2;
            for (int n = 0; n < newProperties.Count; n++)
            {
                string number = newProperties.ElementAt(n).Key;
                newProperties[number] = curRow;
                mWsh.Cells.get_Item(curRow, StartCol).Value = number;
                mWsh.Cells.get_Item(curRow++, StartCol + NumOldProp + 2).Value = Math.Round(jobinfo.NewState[number].AreaNew, 0, MidpointRounding.AwayFromZero).ToString("#");
            }
        }

        private void FillIntersections(int StartRow, int StartCol)
        {
            int r, c;
            foreach (PropertySegment segment in jobinfo.Segments)
            {
                // Each segment's area lands where its target property's row meets its source
                // property's column. A number missing from either map makes the indexer throw
                // KeyNotFoundException; several segments with the same pair overwrite one another,
                // so the last one wins.
                r = newProperties[segment.ToProperty.Number];
                c = oldProperties[segment.FromProperty.Number];
                mWsh.Cells.get_Item(r, c).Value = Math.Round(segment.Area, 0, MidpointRounding.AwayFromZero).ToString("#");
            }
        }

        private void FillRoundingDifferences()
        {
            // Compares each area total with the sum of the rounded intersection cells, first per
            // new row, then per old column, and writes nonzero differences beside the totals.
            // Example: new area 100 with intersections 60 and 39 gives 1 in that row's
            // rounding-difference cell.
            int Diff;
            int ColDiff = 0;
            Excel.Range rg;
            for (int r = 1; r <= NumNewProp; r++)
            {
                rg =
                    mWsh.Cells.get_Range(
                        mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + (NumOldProp) + 2),
                        mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + (NumOldProp) + 2));
                // Reads back values written earlier; CInt turns empty cells into 0.
                Diff = CInt(rg.Value);
                for (int c = 1; c <= NumOldProp; c++)
                {
                    rg =
                        mWsh.Cells.get_Range(
                            mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + c),
                            mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + c));
                    Diff -= CInt(rg.Value);
                }
                if (0 != Diff)
                {
                    mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + (NumOldProp) + 1).Value = Diff;
                }
                ColDiff += Diff;
            }
            // The summed row differences go in the bottom totals row under the rounding-difference
            // column.
            if (0 != ColDiff)
            {
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + (NumOldProp) + 1).Value = ColDiff;
                // Reset so the column pass below accumulates on its own.
                ColDiff = 0;
            }
            int RowDiff;
            for (int c = 1; c <= NumOldProp; c++)
            {
                rg =
                    mWsh.Cells.get_Range(
                        mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + c),
                        mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + c));

                // Old area from the totals row, minus every intersection in its column.
                RowDiff = CInt(rg.Value);
                for (int r = 1; r <= NumNewProp; r++)
                {
                    rg =
                        mWsh.Cells.get_Range(
                            mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + c),
                            mWsh.Cells.get_Item(StartRow + (r + 1), StartCol + c));

                    RowDiff -= CInt(rg.Value);
                }
                if (0 != RowDiff)
                {
                    // Placed in the rounding-difference row, one above the totals row.
                    mWsh.Cells.get_Item(StartRow + NumNewProp + 3 - 1, StartCol + c).Value = RowDiff;
                }

                ColDiff += RowDiff;
            }
            // The summed column differences go where the rounding-difference row meets the totals
            // column.
            if (0 != ColDiff)
            {
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3 - 1, StartCol + (NumOldProp) + 1 + 1).Value = ColDiff;
            }
        }

        private void FillAreaTotal()
        {
            // Sums the totals column from the first new row through the rounding-difference row,
            // so the summed column difference written there by FillRoundingDifferences is
            // included; FillContent therefore calls this after it. The result goes in the
            // bottom-right cell.
            int sum = 0;
            Excel.Range rg;
            for (int r = StartRow + 2; r <= StartRow + NumNewProp + 2; r++)
            {
                rg =
                    mWsh.Cells.get_Range(
                        mWsh.Cells.get_Item(r, StartCol + (NumOldProp) + 2),
                        mWsh.Cells.get_Item(r, StartCol + (NumOldProp) + 2));
                sum += CInt(rg.Value);
            }

            mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + (NumOldProp) + 2).Value = sum;
        }

#region Determining Municipality

        private void FillMunicipality()
        {
            Command cmd;
            DataReader dr;

            // Finds municipality names whose surface covers, contains or equals an estate surface
            // whose fid appears as fid_sec in lm_is_estate_oldnew rows for the job, with the job
            // id bound as a parameter. Only the first row read is shown in A1 through a resource
            // format string. The query has no ORDER BY, so with several matches which name appears
            // is not fixed, and with none A1 stays empty.
            using (cmd = this.tbconnection.CreateCommand())
            {
                cmd.Parameters.Add(new DataParameter("jobid", DbDataType.Int64, this.tbconnection.Jobs.Selected.ID, ParameterDirection.Input));
                cmd.CommandText = @"select distinct m.name 
                    from lm_municipality_tsur mutsur, lm_municipality_tcen tcen, lm_ad_municip_boundary mb, 
                    lm_ad_municipality m, lm_is_estate_oldnew i, lm_real_estate_tsur retsur 
                    where m.fid = mb.fid_ad_municipality 
                    and mb.fid = tcen.fid_centroid 
                    and tcen.fid_tsur = mutsur.fid 
                    and retsur.fid =i.fid_sec 
                    and i.job_id = :jobid
                    and sdo_relate(
                    mutsur.geom, retsur.geom,
                    'mask=COVERS+CONTAINS+EQUAL') = 'TRUE'";

                using (dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        mWsh.Cells.get_Item(1, 1).Value = string.Format(Properties.Resources.JobTableMunicipalityName, dr.GetString(0));
                    }
                }
            }
        }

        private void FillJobName()
        {
            // Row 3 is merged across the table width and enlarged in FormatRowCol.
            this.mWsh.Cells.get_Item(3, 1).Value = this.tbconnection.Jobs.Selected.Name;
        }

#endregion Determining Municipality

        private void FormatTable()
        {
            // Runs after FillContent, since the header, border and layout steps all use the counts
            // set there.
            FillHeaders();
            FormatTableBorders();
            FormatRowCol();
        }

        private void FormatTableBorders()
        {
            // border around the whole table
            mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow, StartCol),
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + NumOldProp + 2))
                .BorderAround(Excel.Enums.XlLineStyle.xlContinuous, Excel.Enums.XlBorderWeight.xlThin);
                // hairline below each row of new properties
            for (int row = StartRow + 2; row <= StartRow + NumNewProp + 1; row++)
            {
                mWsh.get_Range(mWsh.Cells.get_Item(row, StartCol), mWsh.Cells.get_Item(row, StartCol + NumOldProp + 2)).Borders[Excel.Enums.XlBordersIndex.xlEdgeBottom].Weight =
                    (int)Excel.Enums.XlBorderWeight.xlHairline;
}

            // Medium line under the second header row, separating the headers from the
            // new-property rows.
            mWsh.get_Range(mWsh.Cells.get_Item(StartRow + 1, StartCol), mWsh.Cells.get_Item(StartRow + 1, StartCol + NumOldProp + 2)).Borders[Excel.Enums.XlBordersIndex.xlEdgeBottom].Weight =
                (int)Excel.Enums.XlBorderWeight.xlMedium;

            // Medium line under the rounding-difference row, setting off the totals row.
            mWsh.get_Range(mWsh.Cells.get_Item(StartRow + NumNewProp + 2, StartCol), mWsh.Cells.get_Item(StartRow + NumNewProp + 2, StartCol + NumOldProp + 2)).Borders[Excel.Enums.XlBordersIndex.xlEdgeBottom].Weight =
                (int)Excel.Enums.XlBorderWeight.xlMedium;
                // vertical line to the right of the rounding difference column
            mWsh.get_Range(mWsh.Cells.get_Item(StartRow, StartCol + NumOldProp + 1), mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + NumOldProp + 1)).Borders[Excel.Enums.XlBordersIndex.xlEdgeRight].Weight =
                (int)Excel.Enums.XlBorderWeight.xlMedium;
        }

        /// <summary>
        /// Writes the column and row header texts
        /// </summary>
        private void FillHeaders()
        {
            // These are the leftmost col for the new numbers with all the stuff that stays with them.
            mWsh.Cells.get_Item(StartRow, StartCol).Value = Properties.Resources.JobTableNumber;
            // Label in the second header row, below the number header.
            mWsh.Cells.get_Item(StartRow + 1, StartCol).Value = Properties.Resources.JobTablePassedToNewNumbers;
            // Properties of Old cells for order, and extra space
            mWsh.Cells.get_Item(StartRow - 1, StartCol + 1).Value = Properties.Resources.JobTableOldPropNumbers;
            // FormatRowCol merges this second header row across the old columns and the
            // rounding-difference column.
            mWsh.Cells.get_Item(StartRow + 1, StartCol + 1).Value = Properties.Resources.JobTableInSquareMeters;
            // top row for diff sums
            mWsh.Cells.get_Item(StartRow, StartCol + 1 + NumOldProp).Value = Properties.Resources.JobTableRoundingDifferenceMultiLine;
            // Labels the rounding-difference row; the column header above uses the multi-line
            // variant of the text.
            mWsh.Cells.get_Item(StartRow + 2 + NumNewProp, StartCol).Value = Properties.Resources.JobTableRoundingDifference;
            // bottom row for total area
            mWsh.Cells.get_Item(StartRow + 3 + NumNewProp, StartCol).Value = Properties.Resources.JobTableTotalOldNumbers;
            // Far right column total area
            mWsh.Cells.get_Item(StartRow + 1, StartCol + 2 + NumOldProp).Value = Properties.Resources.JobTableTotalNewNumbers;
        }

        private void FormatRowCol()
        {
            //format the left row
            Excel.Range rg;
            rg =
                mWsh.get_Range(mWsh.Cells.get_Item(StartRow, StartCol + 1),
                mWsh.Cells.get_Item(StartRow, StartCol + NumNewProp - 1));
            rg.Font.Bold = true;
            rg.HorizontalAlignment = Excel.Enums.XlHAlign.xlHAlignCenter;
            //format the top column
            rg =
                mWsh.get_Range(mWsh.Cells.get_Item(StartRow + 2, StartCol),
                mWsh.Cells.get_Item(StartRow + NumNewProp + 1, StartCol));
            rg.Font.Bold = true;
            rg.HorizontalAlignment = Excel.Enums.XlHAlign.xlHAlignRight;

            //format the extra gray column
            rg =
                mWsh.get_Range(mWsh.Cells.get_Item(StartRow, StartCol),
                mWsh.Cells.get_Item(StartRow, StartCol));
            // Setting ColumnWidth on one cell widens the whole first column.
            rg.ColumnWidth = 20;

            //format the top row
            rg =
                mWsh.get_Range(mWsh.Cells.get_Item(StartRow, StartCol + 1),
                mWsh.Cells.get_Item(StartRow, StartCol + NumOldProp));
            rg.Font.Bold = true;

            //format the top row for the number of squre meter header
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow + 1, StartCol),
                mWsh.Cells.get_Item(StartRow + 1, StartCol + (NumOldProp) + 2));
            // RowHeight applies to the whole sheet row, not just this range.
            rg.RowHeight = 30;
            rg.WrapText = true;

            //format the first row for rounding difference sums
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow, StartCol + 1),
                mWsh.Cells.get_Item(StartRow, StartCol + (NumOldProp) + 1));
            // Widths for the old-property columns and the rounding-difference column.
            rg.ColumnWidth = 10;

            //format the cell for rounding difference sums
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow, StartCol + (NumOldProp) + 1),
                mWsh.Cells.get_Item(StartRow, StartCol + (NumOldProp) + 1));
            rg.WrapText = true;

            // format the first row for total area
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow, StartCol + (NumOldProp) + 2),
                mWsh.Cells.get_Item(StartRow, StartCol + (NumOldProp) + 2));
            rg.ColumnWidth = 15;
            rg.WrapText = true;

            //repeat stuff
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow + 2, StartCol + (NumOldProp) + 2),
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + (NumOldProp) + 2));
            // Bold for the totals column from the first new row down to the grand total.
            rg.Font.Bold = true;

            // format the left col for rounding difference and total area
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + 1),
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol + (NumOldProp) + 2));
            // Taller, bold totals row; its label cell in the first column gets wrap text below.
            rg.RowHeight = 30;
            rg.Font.Bold = true;

            // format the col for Passed To Other Jobs
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol),
                mWsh.Cells.get_Item(StartRow + NumNewProp + 3, StartCol));
            rg.WrapText = true;

            // format grey empty cell
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow - 1, StartCol + 1),
                mWsh.Cells.get_Item(StartRow - 1, StartCol + (NumOldProp) + 1));
            // Merges the row above the table across the old columns and the rounding-difference
            // column so the old-numbers header is centered over them. With one old property only
            // two cells are merged, so the row is heightened and wrapped to fit the text.
            rg.MergeCells = true;
            rg.HorizontalAlignment = Excel.Enums.XlHAlign.xlHAlignCenter;
            if (NumOldProp < 2)
            {
                rg.RowHeight = 30;
                rg.WrapText = true;
            }

            // format the second top row
            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(StartRow + 1, StartCol + 1),
                mWsh.Cells.get_Item(StartRow + 1, StartCol + (NumOldProp) + 1));
            // Same span merged in the second header row for the square-meter text.
            rg.MergeCells = true;
            rg.HorizontalAlignment = Excel.Enums.XlHAlign.xlHAlignCenter;
            rg.VerticalAlignment = Excel.Enums.XlVAlign.xlVAlignCenter;
            // format the first cell to 16
            rg = mWsh.get_Range(mWsh.Cells.get_Item(1, 1), mWsh.Cells.get_Item(1, 1));
            // A1 holds the municipality line written by FillMunicipality.
            rg.Font.Size = 16;

            rg =
                mWsh.get_Range(
                mWsh.Cells.get_Item(3, StartCol),
                mWsh.Cells.get_Item(3, StartCol + (NumOldProp) + 2));
            // Job name row merged across the full table width, from the number column to the
            // totals column.
            rg.MergeCells = true;
            rg.Font.Size = 20;
            rg.Font.Bold = true;
            rg.HorizontalAlignment = Excel.Enums.XlHAlign.xlHAlignCenter;
        }

        /// <summary>
        /// Returns true as soon as any job topic named LM_OWNERSHIP has current state ID 2, and
        /// false if none does or the job has no topics; CreateJobTable uses JobStateChecker
        /// instead.
        /// </summary>
        [Obsolete("Using JobCheckerClass vom PropertesInJob")]
        internal static bool IsJobValid(Job job)
        {
            // Select all the jobtopics of this job.
            foreach (JobTopic job_topic in job.JobTopics)
            {
                if (job_topic.Topic.Name == "LM_OWNERSHIP"
                    && job_topic.CurrentJobStateID == 2)
                {
                    return true;
                }
            }
            return false;
        }
#endregion Methods

        /// <summary>
        /// Reads an Excel cell value as an int: null, as from an empty cell, gives 0; otherwise
        /// Convert.ToInt32 parses strings under the current culture (en-US during the export) and
        /// rounds doubles at .5 to the nearest even integer.
        /// </summary>
        private static int CInt(object Value)
        {
            if (Value == null) return 0;
            else return Convert.ToInt32(Value); ;
        }


    }

}
