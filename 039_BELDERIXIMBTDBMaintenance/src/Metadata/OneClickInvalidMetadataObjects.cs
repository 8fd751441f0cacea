/*
 * Finds metadata object records whose FID_FEATURE is empty or points to a feature that cannot be
 * loaded, reports each one, and can delete them. Analyze collects the FIDs of these records in
 * invalidMetadataObjects, and Fix deletes the FIDs collected there, so Fix only has work after
 * Analyze has run on the same instance. IsSupported makes the check available only when license
 * activation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Metadata;
using BELDERIX.IM.Metadata.Controllers;
using static BELDERIX.IM.BT.DBMaintenance.Properties.Resources;

namespace BELDERIX.IM.BT.DBMaintenance.Metadata
{
	/// <summary>
	/// Prüfung der BELDERIX-Metadaten auf ungültige Metadatenobjekte
	/// </summary>
	public class OneClickInvalidMetadataObjects : DatabaseCheck, IFixable
	{
		/// <summary>
		/// Ergebniscodes
		/// </summary>
		public enum Error
		{
			/// <summary>
			/// Die Metadaten-Objektklasse ist nicht verfügbar
			/// </summary>
			[LRKeyDescription("OneClickMetadataRelations_Error_ObjectMissing")]
			MetadataObjectMissing
		}

		/// <summary>
		/// Gibt den Titel der Prüfung zurück
		/// </summary>
		public override string Title => Properties.Resources.OneClickMetadataRelationsCheck_Title;

		/// <summary>
		/// Gibt die Beschreibung der Prüfung zurück
		/// </summary>
		public override string Description => Properties.Resources.OneClickMetadataRelationsCheck_Caption;

		/// <summary>
		/// Anzahl der Fehler nach der Ausführung der Fix-Methode
		/// </summary>
		public int? FixedIssues { get; set; }

		/// <summary>
		/// Prüfung die Lizenz
		/// </summary>
		public sealed override bool IsSupported
		{
			get
			{
				var assembly = GetType().Assembly;
				// The product name comes from the assembly's AssemblyProduct attribute and is
				// mapped to a product title, which is null if the product manager does not know
				// the name.
				var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
				var product = ProductManager.GetInstance().GetProductByName(productName)?.Title;

				// The license is activated first, and base.IsSupported is evaluated only if
				// activation succeeds.
				return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product, genModulName, false, false) && base.IsSupported;
			}
		}

		/// <summary>
		/// Liste der ungültigen Metadatenobjekte
		/// </summary>
		private List<long> invalidMetadataObjects = new List<long>();

		/// <summary>
		/// Konstruktor für die Metadatenprüfung
		/// </summary>
		public OneClickInvalidMetadataObjects()
		{
			// The three headers match the three values passed to each Result: feature FID,
			// metadata FID and metadata name.
			ResultsTitle = new[] { "FID-Objekt", "FID-Metadata", "Metadata Name/Nummer" };
		}

		/// <summary>
		/// Prüfung der BELDERIX-Metadaten auf ungültige Metadaten-Objektklassen.
		/// </summary>
		/// <param name="statusDisplay">Statusanzeige</param>
		public override void Analyze(IStatusDisplay statusDisplay)
		{
			MetadataController metaController = new MetadataController(Connection);
			FeatureList metaObjects = metaController.GetMetadataObjectFeatures();
			// This dictionary is keyed by metadata FID so the name of a metadata record can be
			// looked up for each reported object.
			var metadataTexts = metaController.GetMetadataFeatures(false).ToDictionary(elem => elem.FID, elem => elem);

			statusDisplay.Maximum = metaObjects.Count();
			statusDisplay.Status = OneClickMetadataRelations_Status;


			// Records with a null FID_FEATURE are filtered out before ValueLong is read.
			var assignedFeatureIDs = metaObjects.Where(elem => !elem.Attributes["FID_FEATURE"].IsDBNull).Select(elem => elem.Attributes["FID_FEATURE"].ValueLong);

			// Only features that GetFeatures actually returns count as valid.
			var validFeatureIDs = Connection.FeatureClasses.GetFeatures(assignedFeatureIDs, false).Select(elem => elem.FID);
			foreach (var metaObject in metaObjects)
			{
				// For example, a record with FID_FEATURE 42 is flagged when no feature 42 was
				// returned.
				if (metaObject.Attributes["FID_FEATURE"].IsDBNull || !validFeatureIDs.Contains(metaObject.Attributes["FID_FEATURE"].ValueLong))
				{
					string objectIdentifier = metaObject.Attributes["FID_FEATURE"].ValueString;
					string metadataIdentifier = string.Empty;
					string metadataName = string.Empty;
					if (!metaObject.Attributes["FID_METADATA_INFO"].IsDBNull)
					{
						var metaDataId = metaObject.Attributes["FID_METADATA_INFO"].ValueLong;
						metadataIdentifier = metaDataId.ToString();
						// If the metadata record is not found, the name column stays empty.
						if (metadataTexts.ContainsKey(metaDataId))
							metadataName = metadataTexts[metaDataId].Attributes["NAME_NUMBER"].ValueString;

					}
					Results.Add(new Result(Error.MetadataObjectMissing,
										   objectIdentifier, metadataIdentifier, metadataName));

					// This stores the metadata object's own FID, not the feature FID, because Fix
					// deletes metadata object records.
					invalidMetadataObjects.Add(metaObject.FID);
				}
				statusDisplay.PerformStep();
			}
		}

		/// <summary>
		/// Lösche alle fehlerhaften Metadatenobjekte
		/// </summary>
		/// <param name="statusDisplay">Statusanzeige</param>
		public void Fix(IStatusDisplay statusDisplay)
		{
			// The progress display has one step because all deletions go through a single
			// controller call.
			statusDisplay.Maximum = 1;
			statusDisplay.Status = OneClickMetadataRelations_Fix;

			MetadataController metaController = new MetadataController(Connection);
			metaController.DeleteMetadataObjectFeatures(invalidMetadataObjects);

			statusDisplay.PerformStep();
			// FixedIssues is the number of collected IDs, not a count reported back by the delete
			// call.
			FixedIssues = invalidMetadataObjects.Count;
		}
	}
}
