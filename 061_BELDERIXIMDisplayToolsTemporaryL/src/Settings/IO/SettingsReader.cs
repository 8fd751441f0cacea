/*
 * Reads settings of the document into Setting objects, and the current user's last colour.
 * ReadSetting turns each stored entry of the form "Key: value" into a field of the Setting. A
 * failure is recorded as an error on the setting instead of being thrown, so callers get a Setting
 * back.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Exceptions;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.StaticMethods;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols;
using System;
using System.Drawing;
using System.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.IO
{
	public class SettingsReader
	{
		private Document document;

		public SettingsReader(Document doc)
		{
			document = doc;
		}

		/// <summary>
		/// Returns Color.Transparent when the current user has no stored colour. An unparsable
		/// stored value comes back as Black through Helper.
		/// </summary>
		internal Color ReadLastUsedColor()
		{
			if (!document.ApplicationObject.Settings.Exists("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User))
			{
				return Color.Transparent;
			}
			var colorAsString = document.ApplicationObject.Settings.ReadString("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User);
			return Helper.GetColorFromString(colorAsString);
		}

		internal Setting ReadSetting(string thema, string key, Dependency dep)
		{
			return ReadSetting(thema, key, dep, new Setting());
		}

		internal Setting ReadSetting(string thema, string key, Dependency dep, Setting setting)
		{
			try
			{
				setting.Itemkey = key;
				// Stores the dependency's name, e.g. "All" or "User".
				setting.UserId = dep.ToString();

				foreach (string entry in document.Settings.ReadCollectionString(thema, key, dep).ToList())
				{
					// Splits on every colon: "Name:  Roads" gives key "Name" and value "Roads"
					// once leading spaces are trimmed. An entry without a colon throws at parts[1]
					// and ends the loop through the catch, leaving the fields read so far set.
					string[] parts = entry.Split(new char[]
					{
						':'
					});
					string entryKey = parts[0];
					string text = parts[1].TrimStart(new char[]
					{
						' '
					});
					// Unknown keys are ignored. A Type that does not parse becomes Types.Null
					// through SetType.
					switch (entryKey)
					{
						case "Name":
							setting.Name = text;
							break;

						case "Type":
							setting.SetType(text);
							break;

						case "FileName":
							setting.FileName = text;
							break;

						case "IsDefault":
							setting.isDefault = GetIsDefault(text);
							break;

						case "Color":
							setting.SymbolColor = Helper.GetColorFromString(text);
							break;
					}
				}
			}
			catch (Exception)
			{
				setting.AddException(Properties.Resources.SettingsReader_ReadSetting_ErrCouldNotReadSetting);
			}

			return setting;
		}

		/// <summary>
		/// A missing or misspelled flag counts as not default instead of failing the whole setting.
		/// bool.TryParse accepts "True" or "false" in any letter case.
		/// </summary>
		private bool GetIsDefault(string entryValue)
		{
			try
			{
				return Helper.GetBooleanFromString(entryValue);
			}
			catch (BooleanCouldNotBeConvertedException)
			{
				return false;
			}
		}
	}
}
