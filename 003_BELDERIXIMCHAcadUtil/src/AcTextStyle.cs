using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.CH.AcadUtil
{

	#region AcTextStyle
	public class AcTextStyle
	{
		private string m_Name;
		private string m_FontName;
		private bool m_bold;
		private bool m_italic;

		public AcTextStyle(string name)
		{
			m_Name = name;
			m_FontName = "";
			m_bold = false;
			m_italic = false;
		}

		public AcTextStyle(string name, bool bold, bool italic)
		{
			m_Name = name;
			m_FontName = string.Empty;
			m_bold = bold;
			m_italic = italic;
		}

		public void SetFont(string fontName, bool bold, bool italic)
		{
			m_FontName = fontName;
			m_bold = bold;
			m_italic = italic;
		}

		/// <summary>
		/// Check if there is a text style with the name defined in TextStyle
		/// </summary>
		/// <returns></returns>
		public bool has()
		{
			// Nothing is changed, so the transaction is aborted rather than committed; on an
			// exception the result stays false.
			bool retValue = false;
			// Start a transaction
			using (Transaction acTrans = Ac.TM().StartTransaction())
			{
				// Open the Text Style table for read
				try
				{
					TextStyleTable acTxtStyTbl;
					acTxtStyTbl = Ac.TM().GetObject(Ac.DB().TextStyleTableId,
											OpenMode.ForRead) as TextStyleTable;
					// Check if there is a textstyle with this name already in place
					if (acTxtStyTbl.Has(m_Name))
					{
						retValue = true;
					}
					acTrans.Abort();
				}
				catch (Autodesk.AutoCAD.Runtime.Exception ex)
				{
					Ac.WriteMessage(string.Format(
						"\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
						System.Reflection.MethodBase.GetCurrentMethod().ToString(),
						ex.Message, ex.StackTrace));
				}
			}
			return retValue;
		}

		/// <summary>
		/// Create a text style with the properties defined in this object
		/// </summary>
		public ObjectId create()
		{
			ObjectId textStyleId = ObjectId.Null;
			// The transaction and the document lock are released in the finally block, so every
			// exit path, including a caught exception, disposes both; the transaction is committed
			// only after a successful Add.
			Transaction acTrans = Ac.TM().StartTransaction();
			// Lock the document while the text style is created
			DocumentLock trylock = Ac.Doc().LockDocument();
			try
			{
				TextStyleTable acTxtStyTbl;
				acTxtStyTbl = Ac.TM().GetObject(Ac.DB().TextStyleTableId,
										OpenMode.ForRead) as TextStyleTable;
				// Check if there is a textstyle with this name already in place
				if (!acTxtStyTbl.Has(m_Name))
				{
					// Create the text style record
					TextStyleTableRecord acTxtStyTblRec = new TextStyleTableRecord();
					acTxtStyTblRec.Name = m_Name;
					// Set properties for the text style
					FontDescriptor desc = acTxtStyTblRec.Font;
					// An empty or null font name falls back to Arial, and the field is
					// overwritten, so later calls on this object also use Arial.
					if (string.IsNullOrEmpty(m_FontName)) { m_FontName = "Arial"; }

					// The file name is built from the font name, for example "Arial" gives
					// "Arial.ttf".
					acTxtStyTblRec.FileName = m_FontName + ".ttf";
					try
					{
						// Character set and pitch come from the new record's default descriptor;
						// only the face name, bold and italic come from this object.
						FontDescriptor newDescriptor = new FontDescriptor(m_FontName,
												m_bold, m_italic, desc.CharacterSet,
												desc.PitchAndFamily);
						acTxtStyTblRec.Font = newDescriptor;
					}
					catch (Autodesk.AutoCAD.Runtime.Exception ex)
					{
						Ac.WriteMessage(string.Format(
							"\r\nErrorStatus: {0}", ex.Message)); ;
						Ac.WriteMessage(string.Format(
							"\r\nFontdescriptor failed: {0} for Style {1}" +
							"\r\nArial will be used", m_FontName, m_Name)); ;
						// If the requested font descriptor throws, the style is rebuilt with
						// Arial; an exception from this second attempt reaches the outer catch and
						// nothing is committed.
						m_FontName = "Arial";
						acTxtStyTblRec.FileName = m_FontName + ".ttf";
						FontDescriptor newDescriptor = new FontDescriptor(m_FontName,
												m_bold, m_italic, desc.CharacterSet,
												desc.PitchAndFamily);
						acTxtStyTblRec.Font = newDescriptor;
					}
					// The table was opened for read; it must be upgraded to write before Add.
					acTxtStyTbl.UpgradeOpen();
					// Realize changes
					textStyleId = acTxtStyTbl.Add(acTxtStyTblRec);
					if (textStyleId.IsValid)
					{
						// A new record must be registered with the transaction before commit, or
						// it is not kept in the database.
						Ac.TM().AddNewlyCreatedDBObject(acTxtStyTblRec, true);
						acTrans.Commit();
					}
					else
					{
						// When Add gives an invalid id, nothing is committed, the returned id
						// stays null, and this object's name switches to "Standard".
						m_Name = "Standard";
					}
				}
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				Ac.WriteMessage(string.Format(
					"\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
					System.Reflection.MethodBase.GetCurrentMethod().ToString(),
					ex.Message, ex.StackTrace));
			}
			finally
			{
				acTrans.Dispose();
				trylock.Dispose();
			}
			return textStyleId;
		}

		/// <summary>
		/// Get the ObjektId from the TextStyle form the TextStylesTable identified through its Name
		/// </summary>
		/// <param name="textStyleId"></param>
		/// <returns></returns>
		public ErrorStatus getObjectId(ref ObjectId textStyleId)
		{
			// DuplicateKey stays the result only when the table reports the name but the loop
			// finds no record with exactly that name.
			ErrorStatus retValue = ErrorStatus.DuplicateKey;
			textStyleId = ObjectId.Null;
			using (Transaction acTrans = Ac.TM().StartTransaction())
			{

				try
				{
					// Open the Text Style table for read
					TextStyleTable acTxtStyTbl;
					acTxtStyTbl = Ac.TM().GetObject(Ac.DB().TextStyleTableId,
											OpenMode.ForRead) as TextStyleTable;
					// Check if there is a textstyle with this name already in place
					if (!acTxtStyTbl.Has(m_Name)) { return ErrorStatus.InvalidInput; }

					// The loop compares names with case-sensitive string equality, so a record is
					// matched only when its name equals m_Name exactly.
					foreach (ObjectId id in acTxtStyTbl)
					{
						SymbolTableRecord tsRecord =
							(SymbolTableRecord)acTrans.GetObject(id, OpenMode.ForRead);

						if (m_Name == tsRecord.Name)
						{
							retValue = ErrorStatus.OK;
							textStyleId = id;
							break;
						}
					}
				}
				catch (Autodesk.AutoCAD.Runtime.Exception ex)
				{
					Ac.WriteMessage(string.Format(
						"\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
						System.Reflection.MethodBase.GetCurrentMethod().ToString(),
						ex.Message, ex.StackTrace));
				}
			}
			return retValue;
		}

		/// <summary>
		/// Get the ObjektId from the TextStyle form the TextStylesTable identified through its Name
		/// </summary>
		/// <returns></returns>
		public ObjectId getObjectId()
		{
			// Returns ObjectId.Null when the style is missing, when no exact-name match is found,
			// or when an exception is caught.
			ObjectId retValue = ObjectId.Null;
			using (Transaction acTrans = Ac.TM().StartTransaction())
			{

				try
				{
					// Open the Text Style table for read
					TextStyleTable acTxtStyTbl;
					acTxtStyTbl = Ac.TM().GetObject(Ac.DB().TextStyleTableId,
											OpenMode.ForRead) as TextStyleTable;
					// Check if there is a textstyle with this name already in place
					if (!acTxtStyTbl.Has(m_Name)) { return retValue; }

					foreach (ObjectId id in acTxtStyTbl)
					{
						SymbolTableRecord tsRecord =
							(SymbolTableRecord)acTrans.GetObject(id, OpenMode.ForRead);

						if (m_Name == tsRecord.Name)
						{
							retValue = id;
							break;
						}
					}
				}
				catch (Autodesk.AutoCAD.Runtime.Exception ex)
				{
					Ac.WriteMessage(string.Format(
						"\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
						System.Reflection.MethodBase.GetCurrentMethod().ToString(),
						ex.Message, ex.StackTrace));
				}
			}
			return retValue;
		}

	}
	#endregion

	#region DmMapConstants
	/// <summary>
	/// MapH/MapV values are alignment names for map text, and MdfH/MdfV values are names for
	/// display definitions; the same word, such as "Center", appears in both sets.
	/// </summary>
	static class DmMapConstants
	{
		public static string MapHAlignmentAlign = "Align";
		public static string MapHAlignmentFit = "Fit";
		public static string MapHAlignmentMid = "Mid";
		public static string MapHAlignmentCenter = "Center";
		public static string MapHAlignmentLeft = "Left";
		public static string MapHAlignmentRight = "Right";

		public static string MapVAlignmentBase = "Base";
		public static string MapVAlignmentBottom = "Bottom";
		public static string MapVAlignmentMiddle = "Middle";
		public static string MapVAlignmentTop = "Top";

		public static string MdfHAlignmentCenter = "Center";
		public static string MdfHAlignmentLeft = "Left";
		public static string MdfHAlignmentRight = "Right";

		public static string MdfVAlignmentBottom = "Bottom";
		public static string MdfVAlignmentBaseline = "Baseline";
		public static string MdfVAlignmentHalfline = "Halfline";
		public static string MdfVAlignmentCapline = "Capline";
		public static string MdfVAlignmentTop = "Top";

	}
	#endregion

}
