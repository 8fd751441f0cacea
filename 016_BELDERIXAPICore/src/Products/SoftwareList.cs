/*
 * Collects installed software whose uninstall entry in the local machine registry names BELDERIX
 * AG as its publisher, and returns name and version pairs.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace BELDERIX.API.Core.Products {
	public class SoftwareList
	{
		public static string UnknownVersionString { get; } = "unbekannt";

		/// <summary>
		/// Shared by every call. GetBelderixSoftware clears and refills it and returns the same
		/// instance, so a list returned by an earlier call changes too.
		/// </summary>
		protected List<Software> softwares = new List<Software>();

		public List<Software> GetBelderixSoftware()
		{
			softwares.Clear();
			ReadBelderixSoftware();
			return softwares;
		}

		private void ReadBelderixSoftware()
		{
			softwares.Clear();
			string registryKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
			RegistryKey rkmyUninstalls = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryKey);
			// If the Uninstall key cannot be opened, the list stays empty.
			if (rkmyUninstalls is not null)
			{
				string[] mySoftwares = rkmyUninstalls.GetSubKeyNames();
				foreach (string skName in mySoftwares)
				{
					RegistryKey rkSubKey = rkmyUninstalls.OpenSubKey(skName);
					string publisher = (string)rkSubKey.GetValue("Publisher");
					// A case-sensitive substring match, so any publisher text that contains
					// BELDERIX AG counts.
					if ((publisher is not null) && publisher.IndexOf("BELDERIX AG") != -1)
					{
						string softwareName = (string)rkSubKey.GetValue("DisplayName");
						if (String.IsNullOrEmpty(softwareName))
						{
							// If QuitDisplayName is missing as well, the entry is still added,
							// with a null or empty name.
							softwareName = (string)rkSubKey.GetValue("QuitDisplayName");
						}
						string softwareVersion = (string)rkSubKey.GetValue("DisplayVersion");
						if (String.IsNullOrEmpty(softwareVersion))
						{
							softwareVersion = UnknownVersionString;
						}
						softwares.Add(new Software(softwareName, softwareVersion));
					}
				}
			}
		}
	}
}
