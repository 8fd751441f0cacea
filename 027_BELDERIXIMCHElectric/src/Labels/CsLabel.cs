/*
 * Builds the multi-line label text for a cs origin or for a segment by reading duct, conductor and
 * snappoint features through the connection. Two configurable SQL statements supply the duct and
 * conductor texts. Each entry point collects one CsLabelText per duct or free conductor, orders
 * the items by their position prefix and joins them with newlines. Duct texts are built
 * recursively: the duct's own SQL text, then its conductors (one by one or grouped by count,
 * depending on Style), then each inner duct. A missing required link drops the item, while missing
 * position data or SQL problems appear inline as bracketed placeholder text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.API.Core.Generic;
using BELDERIX.IM.CH.Electric.Extension;
using BELDERIX.IM.CH.Electric.Metadata;
using BELDERIX.IM.CH.Electric.Models;

using Connection=Autodesk.Map.IM.Data.TBConnection;
using Attribute=Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.Electric.Labels
{
	/// <summary>
	/// The csLabel text is built as follows:
	/// after the headline (usually the cable name) everthing is shown in one column,
	/// seperated by newlines (Environment.NewLine):
	/// x: Class Color/Name
	/// -like:
	/// 1: 20x Strom / 2x Tele
	/// -the x marks the position, the main cover and also the segment cover have two columns
	/// -positions are sorted in the same order for every cover and segment
	/// -the digit before "x" defines the sort priority and the order of column text (from top to bottom)
	/// </summary>
	class CsLabel
	{
		#region Fields

		/// <summary>
		/// Appended after every text that received a colour prefix, in both single-conductor and
		/// grouped output.
		/// </summary>
		private const string DEFAULTCOLORCODE = "\\c0;";

		private static readonly string NEWLINE = Environment.NewLine;

		/// <summary>
		/// Shared by every feature lookup, table read and SQL command in this class.
		/// </summary>
		private Connection connection;

		/// <summary>
		/// Run once per duct with the duct FID bound to :fid; the first column of the first row
		/// becomes the duct's text.
		/// </summary>
		internal string SqlLabelTextDuct { get; }

		/// <summary>
		/// Run per conductor the same way; the resulting text is also the key for colour caching
		/// and grouping, so conductors with equal text share one colour and one count.
		/// </summary>
		internal string SqlLabelTextConductor { get; }

		/// <summary>
		/// When true, conductor texts get a colour prefix and DEFAULTCOLORCODE, but only if a
		/// colour is found.
		/// </summary>
		internal bool UseColor { get; }

		/// <summary>
		/// Style 1 gives grouped lines such as " - 20x Strom". Style 3 gives grouped text on the
		/// duct line, as in " / 20x Strom". Style 2 appends each conductor as " / text", and any
		/// other value puts each conductor on its own " - " line.
		/// </summary>
		internal int Style { get; }

		/// <summary>
		/// Only read in GetSegmentCsLabelText for segment ducts; false gives them an empty prefix
		/// of length 0, so they sort before every numbered conductor.
		/// </summary>
		internal bool WithPosition { get; }

		#endregion Fields

		internal CsLabel(Connection connection, string sqlLabelTextDuct, string sqlLabelTextConductor, bool useColor, int style, bool withPosition = true)
		{
			this.connection = connection;
			SqlLabelTextDuct = sqlLabelTextDuct;
			SqlLabelTextConductor = sqlLabelTextConductor;
			UseColor = useColor;
			Style = style;
			WithPosition = withPosition;
		}

		internal CsLabel(Connection connection, CsLabelParameters csLabelParameters)
		{
			this.connection = connection;
			SqlLabelTextDuct = csLabelParameters.SqlLabelTextDuct;
			SqlLabelTextConductor = csLabelParameters.SqlLabelTextConductor;
			UseColor = csLabelParameters.UseColor;
			Style = csLabelParameters.Style;
			WithPosition = csLabelParameters.WithPosition;
		}

		/// <summary>
		/// Collects the origin's cs ducts that reference a segment duct, plus the origin's
		/// snappoints not tied to a cs duct, which contribute conductor text; entries whose text
		/// cannot be built are left out.
		/// </summary>
		internal string GetCsLabelText(long fidCsOrigin)
		{
			List<CsLabelText> csDuctLabelTexts = new List<CsLabelText>();
			List<CsLabelText> snappointLabelTexts = new List<CsLabelText>();
			var query = $"FID_CS_ORIGIN = {fidCsOrigin} and {CsDuctTable.FidSegmentDuct} is not null";
			foreach (var csDuct in connection.FeatureClasses[CsDuctTable.TableName].GetFeatures(query))
			{
				var result = GetDuctWithConductorsTextFromCsDuct(csDuct);
				if (!result.Failed)
				{
					csDuctLabelTexts.Add(new CsLabelText(GetPositionNumberTextFromCsDuct(csDuct), result.Value));
				}
			}
			query = $"FID_CS_ORIGIN = {fidCsOrigin} and {SnappointTable.FidCsDuct} is null";
			foreach (var snappoint in connection.FeatureClasses[SnappointTable.TableName].GetFeatures(query))
			{
				var result = GetConductorTextFromSnappoint(snappoint);
				if (!result.Failed)
				{
					snappointLabelTexts.Add(new CsLabelText(GetPositionNumberTextFromSnappoint(snappoint), result.Value));
				}
			}
			// Ordering by prefix length first sorts numbers of the same sign numerically, e.g. "2:
			// " (3 chars) before "10: " (4 chars); the long placeholder prefixes usually land
			// after numbered entries.
			var labelTexts = csDuctLabelTexts.Concat(snappointLabelTexts).OrderBy(elem => elem.PositionTextLength).ThenBy(elem => elem.PositionText);
			return string.Join(NEWLINE, labelTexts.Select(elem => elem.Text));
		}

		/// <summary>
		/// Same scheme for one segment: its segment ducts and its segment conductors, each queried
		/// by FID_SEGMENT.
		/// </summary>
		internal string GetSegmentCsLabelText(long fidSegment)
		{
			List<CsLabelText> ductLabelTexts = new List<CsLabelText>();
			List<CsLabelText> conductorLabelTexts = new List<CsLabelText>();
			var query = $"{SegmentDuctTable.FidSegment} = {fidSegment}";
			foreach (var segmentDuct in connection.FeatureClasses[SegmentDuctTable.TableName].GetFeatures(query))
			{
				var result = GetDuctWithConductorsTextFromSegmentDuct(segmentDuct);
				if (!result.Failed)
				{
					if (WithPosition)
					{
						ductLabelTexts.Add(new CsLabelText(GetPositionNumberTextFromSegmentDuct(segmentDuct), result.Value));
					}
					else
					{
						ductLabelTexts.Add(new CsLabelText(string.Empty, result.Value));
					}
				}
			}
			query = $"{SegmentConductorTable.FidSegment} = {fidSegment}";
			foreach (var segmentConductor in connection.FeatureClasses[SegmentConductorTable.TableName].GetFeatures(query))
			{
				var result = GetConductorTextFromSegmentConductor(segmentConductor);
				if (!result.Failed)
				{
					conductorLabelTexts.Add(new CsLabelText(GetPositionNumberFromSegmentConductor(segmentConductor), result.Value));
				}
			}
			var labelTexts = ductLabelTexts.Concat(conductorLabelTexts).OrderBy(elem => elem.PositionTextLength).ThenBy(elem => elem.PositionText);
			return string.Join(NEWLINE, labelTexts.Select(elem => elem.Text));
		}

		/// <summary>
		/// Follows snappoint to its first cs conductor, then to that conductor's segment conductor;
		/// if any link in this chain is missing, the snappoint gets no line. Only the first cs
		/// conductor is used.
		/// </summary>
		private Result<string> GetConductorTextFromSnappoint(Feature snappoint)
		{
			FeatureList csConductors = connection.FeatureClasses[CsConductorTable.TableName].GetFeatures($"{CsConductorTable.FidSnappoint} = {snappoint.FID}");
			if (csConductors.Count < 1)
			{
				return Result<string>.Fail();
			}
			Attribute fidSegmentConductorAttribute = csConductors[0].Attributes[CsConductorTable.FidSegmentConductor];
			if (fidSegmentConductorAttribute.IsDBNull)
			{
				return Result<string>.Fail();
			}
			Feature segmentConductor = connection.FeatureClasses[SegmentConductorTable.TableName].GetFeature(fidSegmentConductorAttribute.ValueLong);
			if (segmentConductor == null)
			{
				return Result<string>.Fail();
			}
			return GetConductorTextFromSegmentConductor(segmentConductor);
		}

		/// <summary>
		/// The result is colour prefix + SQL text + closing code, e.g. "\c33023;" + text + "\c0;";
		/// without a colour, both outer parts stay empty. This fails only when the conductor FID is
		/// null, and SQL trouble still gives Ok with a placeholder text.
		/// </summary>
		private Result<string> GetConductorTextFromSegmentConductor(Feature segmentConductor)
		{
			string colorHex = string.Empty, colorCode = string.Empty;
			Attribute fidConductor = segmentConductor.Attributes[SegmentConductorTable.FidConductor];
			if (fidConductor.IsDBNull)
			{
				return Result<string>.Fail();
			}
			if (UseColor)
			{
				colorHex = GetConductorColor(fidConductor.ValueLong);
				if (!string.IsNullOrEmpty(colorHex))
				{
					colorCode = DEFAULTCOLORCODE;
				}
			}
			string conductorText = GetFirstSqlQueryResult(fidConductor.ValueLong, SqlLabelTextConductor);//single sql result expected
			return Result.Ok(colorHex + conductorText + colorCode);
		}

		/// <summary>
		/// Prefers the display colour of the conductor's nominal-voltage row. It falls back to the
		/// conductor's own DISPLAY_COLOR when the voltage is null, no row matches or the lookup
		/// throws. A matching row with an empty colour returns empty without the fallback, and a
		/// missing conductor also returns empty.
		/// </summary>
		private string GetConductorColor(long fidConductor)
		{
			Feature conductor = connection.FeatureClasses[ConductorTable.TableName].GetFeature(fidConductor);
			if (conductor == null)
			{
				return string.Empty;
			}
			Attribute nonimalVolatgeAttribute = conductor.Attributes[ConductorTable.IdNominalVoltage];
			if (!nonimalVolatgeAttribute.IsDBNull)
			{
				long nominalVoltage = nonimalVolatgeAttribute.ValueLong;
				try
				{
					// this should always return exactly 1 or 0 rows
					foreach (Row row in new DBTable(connection as Connection, VoltageTbdTable.TableName).GetRows($"{VoltageTbdTable.Id} = {nominalVoltage}"))
					{
						// Returns on the first row, so with several matches only the first one
						// counts.
						return FormatColor(row.Attributes[VoltageTbdTable.DisplayColor].ValueString);
					}
				}
				catch { }
			}
			return FormatColor(conductor.Attributes[ConductorTable.DisplayColor].ValueString);
		}

		/// <summary>
		/// A missing position does not drop the duct; the placeholder becomes its prefix, and its
		/// length sorts it behind the numbered entries.
		/// </summary>
		private string GetPositionNumberTextFromSegmentDuct(Feature segmentDuct)
		{
			Attribute positionNumber = segmentDuct.Attributes[SegmentDuctTable.PositionNumber];
			if (!positionNumber.IsDBNull)
			{
				return FormatPositionNumber(positionNumber.ValueInt);
			}
			return $"[{SegmentDuctTable.TableName}.{SegmentDuctTable.PositionNumber} missing, FID:{segmentDuct.FID}]";
		}

		/// <summary>
		/// Resolves the position through the cs duct's snappoint, so cs ducts and free snappoints
		/// share one numbering.
		/// </summary>
		private string GetPositionNumberTextFromCsDuct(Feature csDuct)
		{
			Attribute fidSnappoint = csDuct.Attributes[CsDuctTable.FidSnappoint];
			if (fidSnappoint.IsDBNull)
			{
				return $"[{CsDuctTable.TableName}.{CsDuctTable.FidSnappoint} missing, FID:{csDuct.FID}]";
			}
			Feature snappoint = connection.FeatureClasses[SnappointTable.TableName].GetFeature(fidSnappoint.ValueLong);
			if (snappoint == null)
			{
				return $"[{SnappointTable.TableName} missing, FID({CsDuctTable.TableName}):{csDuct.FID}]";
			}
			return GetPositionNumberTextFromSnappoint(snappoint);
		}

		/// <summary>
		/// POSITION_NUMBER_TEXT wins when non-empty and is read as an int. Otherwise
		/// POSITION_NUMBER is negated, e.g. 4 gives "-4: ", whose extra character sorts it after
		/// every single-digit positive prefix.
		/// </summary>
		private string GetPositionNumberTextFromSnappoint(Feature snappoint)
		{
			Attribute positionNumberText = snappoint.Attributes[SnappointTable.PositionNumberText];
			if (!positionNumberText.IsDBNull && !string.IsNullOrEmpty(positionNumberText.ValueString))
			{
				return FormatPositionNumber(positionNumberText.ValueInt);
			}
			Attribute positionNumber = snappoint.Attributes[SnappointTable.PositionNumber];
			if (!positionNumber.IsDBNull)
			{
				return FormatPositionNumber(positionNumber.ValueInt * -1);
			}
			return $"[{SnappointTable.TableName}.{SnappointTable.PositionNumber} missing, FID:{snappoint.FID}]";
		}

		private string GetPositionNumberFromSegmentConductor(Feature segmentConductor)
		{
			Attribute positionNumber = segmentConductor.Attributes[SegmentConductorTable.PositionNumber];
			if (!positionNumber.IsDBNull && !string.IsNullOrEmpty(positionNumber.ValueString))
			{
				return FormatPositionNumber(positionNumber.ValueInt);
			}
			return $"[{SegmentConductorTable.TableName}.{SegmentConductorTable.PositionNumber} missing, FID:{segmentConductor.FID}]";
		}

		/// <summary>
		/// E.g. 7 gives "7: ", which is followed directly by the duct or conductor text in
		/// CsLabelText.Text.
		/// </summary>
		private static string FormatPositionNumber(int positionNumber)
		{
			return $"{positionNumber}: ";
		}

		// cable cover section
		private Result<string> GetDuctWithConductorsTextFromCsDuct(Feature csDuct)
		{
			// Fails when the cs duct has no segment duct or that segment duct cannot be loaded;
			// GetCsLabelText then skips this duct.
			Attribute fidSegmentDuct = csDuct.Attributes[CsDuctTable.FidSegmentDuct];
			if (fidSegmentDuct.IsDBNull)
			{
				return Result<string>.Fail();
			}
			Feature segmentDuct = connection.FeatureClasses[SegmentDuctTable.TableName].GetFeature(fidSegmentDuct.ValueLong);
			if (segmentDuct == null)
			{
				return Result<string>.Fail();
			}
			return GetDuctWithConductorsTextFromSegmentDuct(segmentDuct);
		}

		// segment section
		private Result<string> GetDuctWithConductorsTextFromSegmentDuct(Feature segmentDuct)
		{
			// A segment duct without a duct FID fails and is skipped by both callers.
			Attribute fidDuct = segmentDuct.Attributes[SegmentDuctTable.FidDuct];
			if (fidDuct.IsDBNull)
			{
				return Result<string>.Fail();
			}
			return GetDuctWithConductorsTextFromDuct(fidDuct.ValueLong);
		}

		/// <summary>
		/// Starts from the duct's SQL text, appends its conductors, then its inner ducts. A single
		/// conductor link that is null fails the whole duct and discards the text built so far.
		/// </summary>
		private Result<string> GetDuctWithConductorsTextFromDuct(long fidDuct)
		{
			// Keyed by conductor text; the first conductor with a given text sets the colour for
			// all later ones with the same text.
			Dictionary<string, string> conductorColors = new Dictionary<string, string>();
			// Counts per conductor text for Styles 1 and 3, e.g. twenty conductors whose SQL
			// returns "Strom" give one entry with value 20.
			Dictionary<string, int> conductorTypesCounter = new Dictionary<string, int>();

			string text = GetFirstSqlQueryResult(fidDuct, SqlLabelTextDuct);
			string query = $"{DuctConductorTable.FidDuct} = {fidDuct}";
			foreach (var ductConductor in connection.FeatureClasses[DuctConductorTable.TableName].GetFeatures(query))
			{
				Attribute fidConductor = ductConductor.Attributes[DuctConductorTable.FidConductor];
				if (fidConductor.IsDBNull)
				{
					return Result<string>.Fail();
				}
				string conductorText = GetFirstSqlQueryResult(fidConductor.ValueLong, SqlLabelTextConductor);
				if (UseColor && !conductorColors.ContainsKey(conductorText))
				{
					conductorColors.Add(conductorText, GetConductorColor(fidConductor.ValueLong));
				}
				// Styles 1 and 3 only count here and format after the loop; all other styles
				// append each conductor at once.
				if (Style == 1 || Style == 3)
				{
					conductorTypesCounter.AddOrIncrement(conductorText);
				}
				else
				{
					text += FormatConductorText(conductorText, conductorColors);
				}
			}

			if (Style == 1 || Style == 3)
			{
				text += FormatGroupedConductorText(conductorColors, conductorTypesCounter);
			}
			// Inner ducts come last, each on a new line, also in Styles 2 and 3 where conductors
			// stay on the duct's line.
			text += GetInnerDuctsText(fidDuct);
			return Result.Ok(text);
		}

		/// <summary>
		/// Recurses through GetDuctWithConductorsTextFromDuct, so nested ducts yield further " - "
		/// lines, each with its own conductors formatted by Style; inner ducts that fail are
		/// skipped.
		/// </summary>
		private string GetInnerDuctsText(long fidOuterDuct)
		{
			string text = string.Empty;
			var query = $"{DuctDuctTable.FidOuterDuct} = {fidOuterDuct}";
			foreach (var ducDuct in connection.FeatureClasses[DuctDuctTable.TableName].GetFeatures(query))
			{
				Attribute fidDuct = ducDuct.Attributes[DuctDuctTable.FidDuct];
				if (fidDuct.IsDBNull)
				{
					// Returns only this placeholder, which drops the text of inner ducts already
					// collected.
					return $"[{DuctDuctTable.TableName}.{DuctDuctTable.FidDuct} missing, FID:{ducDuct.FID}]";
				}
				var result = GetDuctWithConductorsTextFromDuct(fidDuct.ValueLong);
				if (!result.Failed)
				{
					text += NEWLINE + " - " + result.Value;
				}
			}
			return text;
		}

		/// <summary>
		/// UseColor is tested before the indexer, so the empty dictionary used when colours are off
		/// is never indexed; with colours on, the key was added just before this call.
		/// </summary>
		private string FormatConductorText(string conductorText, Dictionary<string, string> conductorColors)
		{
			string colorHex = string.Empty, colorCode = string.Empty;
			if (UseColor && !string.IsNullOrEmpty(conductorColors[conductorText]))
			{
				colorHex = conductorColors[conductorText];
				colorCode = DEFAULTCOLORCODE;
			}
			if (Style == 2)
			{
				return " / " + colorHex + conductorText + colorCode;
			}
			return NEWLINE + colorHex + " - " + conductorText + colorCode;
		}

		/// <summary>
		/// Emits one part per distinct conductor text, e.g. Style 1 gives a new line " - 20x Strom"
		/// and Style 3 gives " / 20x Strom".
		/// </summary>
		private string FormatGroupedConductorText(Dictionary<string, string> conductorColors, Dictionary<string, int> conductorTypesCounter)
		{
			string groupedConductorText = string.Empty;
			foreach (var kv in conductorTypesCounter)
			{
				string conductorText = kv.Key;
				string conductorCount = kv.Value.ToString();
				string colorHex = string.Empty, colorCode = string.Empty;
				if (UseColor && !string.IsNullOrEmpty(conductorColors[conductorText]))
				{
					colorHex = conductorColors[conductorText];
					colorCode = DEFAULTCOLORCODE;
				}
				if (Style == 1)
				{
					groupedConductorText += NEWLINE + colorHex + " - " + conductorCount + "x " + conductorText + colorCode;
				}
				else
				{
					groupedConductorText += " / " + colorHex + conductorCount + "x " + conductorText + colorCode;
				}
			}
			return groupedConductorText;
		}

		/// <summary>
		/// Builds "\c&lt;value&gt;;"; a six-digit hex colour becomes its BGR decimal, and anything
		/// else is inserted as it stands minus a leading '#'. Empty input gives an empty prefix, so
		/// callers add no closing code.
		/// </summary>
		private string FormatColor(string colorHex)
		{
			if (string.IsNullOrEmpty(colorHex))
			{
				return string.Empty;
			}
			return "\\c" + (GetColorBgrDecValue(colorHex) ?? colorHex) + ";";
		}

		/// <summary>
		/// Swaps the byte pairs and parses the result as hex: "#FF8000" becomes "0080FF", which is
		/// 33023. Values that are not six characters or not hex come back unchanged, without the
		/// '#'.
		/// </summary>
		private string GetColorBgrDecValue(string hexValue)
		{
			if (string.IsNullOrEmpty(hexValue))
			{
				return hexValue;
			}
			if (hexValue.StartsWith("#"))
			{
				hexValue = hexValue.Substring(1);
			}
			if (hexValue.Length != 6)
			{
				return hexValue;
			}
			if (long.TryParse(hexValue.Substring(4, 2) + hexValue.Substring(2, 2) + hexValue.Substring(0, 2), NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out long result))
			{
				return result.ToString();
			}
			return hexValue;
		}

		/// <summary>
		/// The SQL must take its FID as the :fid parameter and return text in its first column, and
		/// only the first row is read. No row, an empty value or any exception yields a bracketed
		/// placeholder naming the FID instead of an exception, so a bad query shows up in the label
		/// itself.
		/// </summary>
		private string GetFirstSqlQueryResult(long fid, string sqlQuery, bool allowEmptyResult = false)
		{
			using (Command cmd = connection.CreateCommand())
			{
				try
				{
					cmd.CommandText = sqlQuery;
					cmd.Parameters.Add(new DataParameter(":fid", DbDataType.Int64, fid, ParameterDirection.Input));
					using (DataReader rdr = cmd.ExecuteReader())
					{
						if (rdr.Read())
						{
							string sqlResult = rdr.GetString(0); //we allow sql queries with exactly 1 result (line) only
							if (string.IsNullOrEmpty(sqlResult) && !allowEmptyResult)
							{
								return $"[EMPTY_RESULT, FID: {fid}]";
							}
							return sqlResult;
						}
						return $"[NO_RESULT, FID: {fid}]";
					}
				}
				catch { return $"[SQL_ERROR, FID: {fid}]"; }
			}
		}
	}
}
