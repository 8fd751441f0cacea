/*
 * Holds one symbol setting, filled from the database by SettingsReader and from its XML file by
 * XmlSettingsReader, and collects validation messages as plain strings. The Is...Valid checks do
 * not throw on a failed rule; they append a message and return false. Several problems can
 * therefore be listed together with ValidationErrors. Messages are removed only by ClearErrors.
 */
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings
{
	public class Setting
	{
		internal string Itemkey;
		internal string UserId;
		internal string Name;
		internal Types Type;
		internal string FileName;
		internal bool isDefault;
		internal Color SymbolColor;
		internal System.Version Version;
		internal string DefaultName;
		internal XElement Xml;

		internal void SetType(string type)
		{
			// Parses without regard to case. Anything unknown, null or empty gives Types.Null,
			// which both validators reject. Example: "area" gives Area.
			Type = Enum.TryParse(type, true, out Types parsedType) ? parsedType : Types.Null;
		}

		public enum Types
		{
			Point,
			Line,
			Area,
			Text,
			Null
		}

		readonly List<string> errors = new List<string>();

		public bool HasErrors()
		{
			return errors.Count > 0;
		}

		/// <summary>
		/// Both rules are checked even if the first fails, so a bad type and a missing file give
		/// two messages.
		/// </summary>
		public bool IsDbValid(string repoPath)
		{
			bool isValid = true;
			if (Type is Types.Null)
			{
				isValid = false;
				AddException(Resources.Setting_IsDbValid_ErrInvalidType);
			}

			if (!File.Exists(Path.Combine(repoPath, FileName)))
			{
				isValid = false;
				AddException(Resources.Setting_IsDbValid_ErrFileDoesNotExist);
			}

			return isValid;
		}

		/// <summary>
		/// Type is checked again because XmlSettingsReader replaces it with the value from the XML
		/// file. It reuses the database error text.
		/// </summary>
		public bool IsXmlValid()
		{
			bool isValid = true;

			if (Type is Types.Null)
			{
				isValid = false;
				AddException(Resources.Setting_IsDbValid_ErrInvalidType);
			}
			if (String.IsNullOrEmpty(this.DefaultName))
			{
				isValid = false;
				AddException(Resources.Setting_IsXmlValid_ErrXMLDefaultnameIsEmpty);
			}

			if (this.Xml == null)
			{
				isValid = false;
				AddException(Resources.Setting_IsXmlValid_ErrSymbolInstanceNotFoundInXML);
			}

			return isValid;
		}

		/// <summary>
		/// Joins the messages in the order added, one per line. Gives an empty string when there
		/// are none.
		/// </summary>
		public string ValidationErrors()
		{
			return String.Join(Environment.NewLine, errors);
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
	}
}
