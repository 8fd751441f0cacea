/*
 * Loads an AVGBS XML transfer file, keeps either its Grundstücksbeschrieb or its Mutationstabelle
 * section as the working data, and builds building, property and mutation-table view models from
 * it. ReadSourceFile deserializes the file and picks the section by the runtime type of the first
 * DATASECTION item. RewriteToMutationTable turns a Grundstücksbeschrieb into a Mutationstabelle in
 * place, and RerangeAreaInPropertys adjusts land cover areas. Each of these ends in
 * PrepaireDetails, which rebuilds every view model from the current items. WriteAvgbsFile
 * serializes the transfer back and validates it against an XSD embedded in the assembly, and
 * failures are reported through a false return plus the text in LastMessage rather than by
 * exceptions.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Domain;
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.IO;
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace BELDERIX.IM.CH.AVGBS.Converter.Controllers
{
	/// <summary>
	/// Wird verwendet um die Read und Write Konvert AVGBS Dateien zu behandeln
	/// </summary>
	public class AVGBSDataController : IDataController
	{
		/// <summary>
		/// Holds the text of the last failure. Validation messages are appended line by line, and
		/// RerangeAreaInPropertys appends to it without clearing it first.
		/// </summary>
		private string lastMessage = string.Empty;

		public string LastMessage
		{
			get { return lastMessage; }
		}

		/// <summary>
		/// Set by ReadSourceFile and RewriteToMutationTable. Every item scan below reads it to
		/// decide which section's Items array to walk.
		/// </summary>
		private FileTypeIsOpen fileType;

		public FileTypeIsOpen FileType
		{
			get
			{
				return fileType;
			}
		}

		public string FileTypeString
		{
			get
			{
				return fileType.GetDescription();
			}
		}

		/// <summary>
		/// Copied from PropertyDetails at the end of ValidateAllObjects, so it reflects the state
		/// after the latest PrepaireDetails run.
		/// </summary>
		private bool hasPropertysForRerange;
		public bool HasPropertysForRerange
		{
			get
			{
				return hasPropertysForRerange;
			}
		}

		/// <summary>
		/// Counts XSD validation events for the current ValidateXmlFileWithXsd call. ClearMessage
		/// resets it to zero before each validation.
		/// </summary>
		private int validationErrorCounts;

		/// <summary>
		/// The whole deserialized document. The section fields below point into its DATASECTION,
		/// and WriteAvgbsFile serializes this object.
		/// </summary>
		private Transfer transfer;

		/// <summary>
		/// Reads through transfer, so it needs a completed deserialization first.
		/// </summary>
		internal HeaderSection GetHeaderSection
		{
			get
			{
				return transfer.HEADERSECTION;
			}
		}

		/// <summary>
		/// Liste der Bemerkungen
		/// KEY: TID der Bemerkung
		/// </summary>
		private Dictionary<string, PropertyDetailRemark> propertyRemarkList;

		/// <summary>
		/// At most one of these two holds the active section, matching fileType; after a read or a
		/// rewrite the other one is null.
		/// </summary>
		private GB2AVGrundstuecksbeschrieb gb2AVGrundstuecksbeschrieb;
		private GB2AVMutationstabelle gb2AVMutationstabelle;

		public MutationtableViewModel MutationtableDetails { get; private set; }

		public PropertyDetailViewModel PropertyDetails { get; private set; }

		public BuildingDetailViewModel BuildingDetails { get; private set; }


		/// <summary>
		/// Internal, so instances are created only inside this assembly.
		/// </summary>
		internal AVGBSDataController() { }

		/// <summary>
		/// Deserializes the file, keeps the transfer and its first DATASECTION item as the active
		/// section, then rebuilds all view models. On any exception it returns false with a
		/// resource message, and the exception text itself goes only to the console.
		/// </summary>
		public bool ReadSourceFile(string sourceFilePath)
		{
			// Cleared before the read so that a failed read does not leave the previous file's
			// section beside the new transfer.
			gb2AVGrundstuecksbeschrieb = null;
			gb2AVMutationstabelle = null;
			ClearMessage();

			try
			{
				AvgbsXmlDeserializer deserializer = new AvgbsXmlDeserializer();
				transfer = deserializer.Deserialize(sourceFilePath);

				// The runtime type comparison is exact, so a subclass of either section type falls
				// through to the unknown case. An empty Items array throws here and is handled by
				// the catch.
				if (transfer.DATASECTION.Items[0].GetType().Equals(typeof(GB2AVGrundstuecksbeschrieb)))
				{
					gb2AVGrundstuecksbeschrieb = (GB2AVGrundstuecksbeschrieb)transfer.DATASECTION.Items[0];
					fileType = FileTypeIsOpen.AVGBSGrundstücksbeschrieb;
				}
				else if (transfer.DATASECTION.Items[0].GetType().Equals(typeof(GB2AVMutationstabelle)))
				{
					gb2AVMutationstabelle = (GB2AVMutationstabelle)transfer.DATASECTION.Items[0];
					fileType = FileTypeIsOpen.AVGBSMutationstabelle;
				}
				else
				{
					// With an unknown type neither section is set, so the item scans in
					// PrepaireDetails meet a null array and throw. The catch then turns the read
					// into a false return.
					fileType = FileTypeIsOpen.unbekannt;
				}

				PrepaireDetails();

				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				lastMessage = Resources.AvgbsDeserializeUnknowError;

				return false;
			}
		}

		/// <summary>
		/// Converts the loaded Grundstücksbeschrieb into a Mutationstabelle with a new AVMutation
		/// and swaps the section inside the transfer. The first data item must be a
		/// Grundstücksbeschrieb; otherwise the cast throws and the exception text becomes
		/// LastMessage.
		/// </summary>
		public bool RewriteToMutationTable(SettingsController settingsController)
		{
			ClearMessage();

			try
			{
				// The cast is the first step, so a file that is already a Mutationstabelle fails
				// here with no change to transfer or to the section fields.
				GB2AVGrundstuecksbeschrieb avGrundstuecksbeschrieb = (GB2AVGrundstuecksbeschrieb)transfer.DATASECTION.Items[0];
				GB2AVMutationstabelle avMutationstabelle = new GB2AVMutationstabelle();

				//Adding all previous items exept the Grundstuecksbeschreib
				//THis will create all the Liegenschaften, building, flächen, 
				DataCopy.Copy(avGrundstuecksbeschrieb, avMutationstabelle);

				//adding very special category for the Matutionstabelle AVMutation
				avMutationstabelle.AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutation(
						CreateAvMutation(settingsController));

				// Every Liegenschaft and every Flaeche gets a BetroffeneGrundstuecke link to the
				// new mutation, so after the rewrite CreatetMutationtableDetailsModel flags all of
				// them as in the mutation. The links use settingsController.AVMutationTID, the
				// same value CreateAvMutation gave the mutation as its TID, so each REF points at
				// it.
				foreach (var item in avMutationstabelle.Items)
				{
					if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft))
					{
						GB2AVMutationstabelleLiegenschaft liegenschaft = (GB2AVMutationstabelleLiegenschaft)item;
						//adding relation between avMutation and Property
						var relationPropertyMutation = GetRelationMuttableProperty(settingsController.AVMutationTID, liegenschaft.GetTID());
						avMutationstabelle.AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke(relationPropertyMutation);
					}
					else if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche))
					{
						GB2AVMutationstabelleFlaeche flaeche = (GB2AVMutationstabelleFlaeche)item;
						//adding relation between avMutation and Property(Flaeche)
						var relationPropertyMutation = GetRelationMuttableProperty(settingsController.AVMutationTID, flaeche.GetTID());
						avMutationstabelle.AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke(relationPropertyMutation);
					}

				}

				//Remove old ones
				transfer.DATASECTION.RemoveGrundstueckbeschrieb(avGrundstuecksbeschrieb);
				//Add the new ones
				transfer.DATASECTION.AddMutationstabelle(avMutationstabelle);

				//Refresh internal Data
				gb2AVMutationstabelle = avMutationstabelle;
				// The old section is dropped and fileType is switched before PrepaireDetails,
				// because every item scan chooses its source array from fileType.
				gb2AVGrundstuecksbeschrieb = null;
				fileType = FileTypeIsOpen.AVGBSMutationstabelle;

				PrepaireDetails();

				return true;
			}
			catch (Exception e)
			{
				lastMessage = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Builds one link item whose TID is the two TIDs joined. For example, mutation "M1" and
		/// property "P7" give "M1P7", so within one mutation each distinct property TID yields a
		/// distinct link TID.
		/// </summary>
		private GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke GetRelationMuttableProperty(string mutationTID, string propertyTID)
		{
			var item = new GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke();
			item.TID = $"{mutationTID}{propertyTID}";
			item.AVMutation = new RoleType();
			item.AVMutation.REF = mutationTID;
			item.betroffeneGrundstuecke = new RoleType();
			item.betroffeneGrundstuecke.REF = propertyTID;
			return item;
		}

		/// <summary>
		/// Runs RerangeLandcoversAreas on each property that PropertyDetails marks for rerange,
		/// matching it by TID against the raw property list. A failure does not stop the loop, and
		/// the result is false if any property failed.
		/// </summary>
		public bool RerangeAreaInPropertys()
		{
			bool success = true;

			var propertysForRerange = PropertyDetails.GetPropertyForRerange();
			var allPropertys = GetPropertys();

			foreach (var propertyForRerange in propertysForRerange)
			{
				var liegenschaft = allPropertys.First(p => p.GetTID() == propertyForRerange.ID);
				if (liegenschaft != null)
				{
					if (!liegenschaft.RerangeLandcoversAreas())
					{
						success = false;
						lastMessage += $" Hopperla beim Ausgleich; ";
					}
				}
				else
				{
					success = false;
					lastMessage += $" Kein LS gefunden für Testerlis; ";
				}
			}

			// Rebuilt unconditionally, even after failures, so the view models and the rerange
			// flag match the items as they now stand.
			PrepaireDetails();

			return success;
		}

		/// <summary>
		/// Writes the transfer to the destination, then re-reads that file for XSD validation. The
		/// file is kept only when validation passes. On a validation failure or any exception it is
		/// deleted, so no unvalidated output is left, and the validation messages stay in
		/// LastMessage.
		/// </summary>
		public bool WriteAvgbsFile(string destinationFilePath)
		{
			ClearMessage();

			// transfer stays null until a deserialization has succeeded.
			if (transfer == null)
			{
				lastMessage = Resources.SaveFileTransferDataIsNull;
				return false;
			}

			try
			{
				AvgbsXmlSerializer serializer = new AvgbsXmlSerializer();
				serializer.Serialize(destinationFilePath, transfer);

				// ValidateXmlFileWithXsd clears LastMessage again and then fills it with the
				// schema messages that explain a false result.
				if (ValidateXmlFileWithXsd(destinationFilePath))
				{
					return true;
				}

				DeleteFile(destinationFilePath);
				return false;
			}
			catch (Exception e)
			{
				lastMessage = Resources.SaveFileUnknowError;
				// The exception text is appended to the resource message on a new line.
				lastMessage = $"{lastMessage}{Environment.NewLine}{e.Message}";
				DeleteFile(destinationFilePath);
				return false;
			}
		}

		public bool WriteHtmlFile(string destinationFilePath)
		{
			ClearMessage();

			if (transfer == null)
			{
				lastMessage = Resources.SaveFileTransferDataIsNull;
				return false;
			}

			try
			{
				return true;
			}
			catch (Exception e)
			{
				lastMessage = Resources.SaveFileUnknowError;
				lastMessage = $"{lastMessage}{Environment.NewLine}{e.Message}";
				DeleteFile(destinationFilePath);
				return false;
			}
		}

		/// <summary>
		/// Deletes only when the file exists, so it can be called after a serialization that failed
		/// before creating the file.
		/// </summary>
		private void DeleteFile(string filePath)
		{
			if (File.Exists(filePath))
			{
				File.Delete(filePath);
			}
		}

		/// <summary>
		/// Validates the file on disk against the schema read from the assembly resources. Schema
		/// violations do not throw: they go to XsdValidationCallBack, which counts them and
		/// collects them in LastMessage, and the method returns false if any were seen. Other
		/// errors, such as malformed XML or a failed schema load, end in the catch with a generic
		/// message.
		/// </summary>
		public bool ValidateXmlFileWithXsd(string filePath)
		{
			// Resets the error counter shared with the callback. Without this, errors from an
			// earlier validation would make a valid file fail.
			ClearMessage();

			try
			{
				// XML will be validated against the XSD file
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.ValidationType = ValidationType.Schema;
				settings.Schemas.Add(ReadXsdFromRessources());
				// Because a handler is attached, schema errors are reported to it instead of being
				// thrown, so the whole file is checked and all errors are collected.
				settings.ValidationEventHandler += new ValidationEventHandler(XsdValidationCallBack);

				// Reading to the end is what drives validation; the content that is read is not
				// used.
				using (var reader = XmlReader.Create(filePath, settings)) { while (reader.Read()) ; }

				if (validationErrorCounts > 0)
				{
					return false;
				}

				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				lastMessage = Resources.XmlValidatorUnknowError;
				return false;
			}
		}

		/// <summary>
		/// XSD Validation 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		internal void XsdValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
		{
			// Severity is not checked: every reported event adds its message on a new line and
			// counts toward a false result.
			lastMessage = $"{lastMessage}{Environment.NewLine}{args.Message}";
			validationErrorCounts++;
		}

		/// <summary>
		/// Loads the schema embedded in this assembly. Manifest resource names are built from the
		/// root namespace, the folder path and the file name, so moving or renaming the xsd changes
		/// the name this lookup needs. A missing resource gives a null stream, and the resulting
		/// exception is caught in ValidateXmlFileWithXsd.
		/// </summary>
		private XmlSchema ReadXsdFromRessources()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			string resourceName = "BELDERIX.IM.CH.AVGBS.Converter.KS3.KS3-20060703.xsd";

			using (Stream stream = assembly.GetManifestResourceStream(resourceName))
			{
				return XmlSchema.Read(stream, null);
			}
		}

		/// <summary>
		/// Resets both the message and the validation counter. It is called at the start of
		/// ReadSourceFile, RewriteToMutationTable, the write methods and ValidateXmlFileWithXsd.
		/// </summary>
		private void ClearMessage()
		{
			validationErrorCounts = 0;
			lastMessage = string.Empty;
		}

		#region Create Data

		public string GetHeaderSender()
		{
			return transfer.HEADERSECTION.SENDER;
		}

		public string GetHeaderComment()
		{
			return transfer.HEADERSECTION.COMMENT.ToString();
		}

		/// <summary>
		/// Builds the AVMutation entry from the settings. Its TID is the same AVMutationTID that
		/// RewriteToMutationTable uses for the BetroffeneGrundstuecke links. The mutation is always
		/// marked Normal, and DateinamePlan takes the PDF file name from the settings.
		/// </summary>
		private GB2AVMutationstabelleGB2AVMutationstabelleAVMutation
			CreateAvMutation(SettingsController settingsController)
		{
			GB2AVMutationstabelleGB2AVMutationstabelleAVMutation AvMutation =
					new GB2AVMutationstabelleGB2AVMutationstabelleAVMutation()
					{
						TID = settingsController.AVMutationTID,
						Beschrieb = settingsController.AVMutationBeschrieb,
						EndeTechnBereit = settingsController.EndeTechnischBereit,
						istProjektMutation = GB2AVMutationstabelleAVMutationIstProjektMutation.Normal
					};

			var avMutationsnummer = new GB2AVMutationsNummer();
			avMutationsnummer.Nummer = settingsController.AVMutationsNummer;
			avMutationsnummer.NBIdent = settingsController.NBIdent;

			var muttationNummer = new GB2AVMutationstabelleAVMutationMutationsNummer();
			muttationNummer.GB2AVMutationsNummer = avMutationsnummer;
			AvMutation.MutationsNummer = muttationNummer;

			AvMutation.DateinamePlan = settingsController.GetPdfDestinationFileName();
			return AvMutation;
		}

		/// <summary>
		/// Rebuilds all view models from the active section, and the order matters. Remarks come
		/// first because properties look them up in propertyRemarkList, and buildings come before
		/// properties because AddBuildingsToProperty fetches BuildingDetail objects from
		/// BuildingDetails. The mutation-table model is built only for a Mutationstabelle, and
		/// validation runs last over the finished models.
		/// </summary>
		private void PrepaireDetails()
		{
			CreateRemarkDetails();
			CreateBuildingDetailsModel();
			CreatetPropertyDetailsModel();
			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				CreatetMutationtableDetailsModel();
			}
			ValidateAllObjects();
		}

		/// <summary>
		/// Validates and counts properties and buildings, then copies the rerange flag so that
		/// HasPropertysForRerange reflects the freshly validated state.
		/// </summary>
		private void ValidateAllObjects()
		{
			PropertyDetails.ValidateAll();
			PropertyDetails.SetAllCounter();
			hasPropertysForRerange = PropertyDetails.HasPropertysForRerange;

			BuildingDetails.ValidateAll();
			BuildingDetails.SetAllCounter();

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				MutationtableDetails.Validate();
			}
		}

		#region Building Details

		/// <summary>
		/// BuildingDetails is always replaced with a new model first, so an empty building list
		/// leaves an empty model rather than the previous file's buildings.
		/// </summary>
		private void CreateBuildingDetailsModel()
		{
			BuildingDetails = new BuildingDetailViewModel();

			var buildings = GetBuildings();
			if (buildings.Count < 1)
			{
				return;
			}

			foreach (var building in buildings)
			{
				var buildingDetail = CreateAndGetBuildingInfo(building);
				BuildingDetails.AddBuilding(buildingDetail);
			}
		}

		/// <summary>
		/// Maps one building item and its optional addresses to a BuildingDetail. A null Adresse
		/// array leaves the detail without addresses.
		/// </summary>
		private BuildingDetail CreateAndGetBuildingInfo(
			GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude building)
		{
			BuildingDetail newBuilding = new BuildingDetail(building.TID, building.Nummer,
				building.GWR_EGID, building.Flaechenmass);
			newBuilding.SetBuildingType(building.Gebaeudeart,
				building.GebaeudeartCode);
			newBuilding.SetIsProject(building.istProjektiert);
			newBuilding.SetIsUnderground(building.istUnterirdisch);

			if (building.Adresse != null)
			{
				foreach (var adress in building.Adresse)
				{
					BuildingDetailBuildingAddress newAdresse =
						new BuildingDetailBuildingAddress(adress.GWR_EGID, adress.GWR_EDID);
					newAdresse.BuildingDescription = adress.GebaeudeBezeichnung;
					newAdresse.NamedArea = adress.BenanntesGebiet;
					newAdresse.SetAdressData(adress.Strasse, adress.Hausnummer, adress.PLZ,
						adress.PlzZusatzziffern, adress.Ortschaft);
					newBuilding.AddAddress(newAdresse);
				}
			}

			return newBuilding;
		}

		/// <summary>
		/// Collects the items whose exact type is the Grundstücksbeschrieb building class from
		/// whichever section fileType selects; the same class is matched for a Mutationstabelle.
		/// With neither known type, items stays null and the loop throws.
		/// </summary>
		private List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> GetBuildings()
		{
			List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> buildingsList =
					new List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude>();

			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				items = gb2AVGrundstuecksbeschrieb.Items;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			foreach (var item in items)
			{

				if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude))
				{
					var building = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude)item;
					buildingsList.Add(building);
				}
			}

			return buildingsList;
		}

		#endregion

		#region PropertyDetailModel

		/// <summary>
		/// Creates one PropertyDetailProperty per Liegenschaft or Flaeche, filling in numbers,
		/// type, area, municipality, remarks, plans, Flurnamen, land cover, buildings and
		/// base-surface shares. It depends on propertyRemarkList and BuildingDetails having been
		/// rebuilt earlier in PrepaireDetails.
		/// </summary>
		private void CreatetPropertyDetailsModel()
		{
			PropertyDetails = new PropertyDetailViewModel();

			var properties = GetPropertys();
			// Loaded once before the loop and reused for every property instead of rescanning
			// Items for each one.
			var baseSurfaceInfosList = GetBaseSurfaceInfosList();

			if (properties.Count < 1)
			{
				return;
			}

			foreach (var property in properties)
			{
				PropertyDetailProperty newProperty = new PropertyDetailProperty(property.GetTID(),
					property.Nummer.GB2AVGrundstueckNummer.Nummer, property.Nummer.GB2AVGrundstueckNummer.EGRID);
				newProperty.PropertyNumberAddition = property.Nummer.GB2AVGrundstueckNummer.NummerZusatz;
				newProperty.PropertyNumberDepartment = property.Nummer.GB2AVGrundstueckNummer.Amt;
				newProperty.PropertyNumberSubDistrict = property.Nummer.GB2AVGrundstueckNummer.SubKreis;
				newProperty.PropertyNumberLot = property.Nummer.GB2AVGrundstueckNummer.Los;

				bool isServitude = false;
				var propertyType = GetPropertyTypeString(property.GetAvGrundstuecksArtAv(), out isServitude);
				newProperty.SetPropertyTypeAndShortType(propertyType.Item1, propertyType.Item2, isServitude);
				// A null area leaves PropertyArea at its initial value instead of casting null.
				if (property.GetFlaechenmass() != null)
				{
					newProperty.PropertyArea = (double)property.GetFlaechenmass();
				}

				newProperty.Municipality = property.Gemeinde.GB2AVGemeinde.Name;
				newProperty.FOSNumber = property.Gemeinde.GB2AVGemeinde.BFSNr;

				AddRemarkDetails(newProperty);
				AddPlanNumbers(newProperty, property.GBPlaene);
				AddNamedAreas(newProperty, property.Flurnamen);
				AddLandcoverAreas(newProperty, property.BodbdAnteil);
				AddBuildingsToProperty(newProperty);

				//add detail infos if one is found
				if (baseSurfaceInfosList.Count() > 0)
				{
					AddBaseSurfaceInfosToProperty(newProperty, properties, baseSurfaceInfosList);
				}

				PropertyDetails.AddProperty(newProperty);
			}
		}

		/// <summary>
		/// Returns the Liegenschaft and Flaeche items of both section kinds, in Items order,
		/// through the shared ILiegenschaft interface. The four type checks are exact, so the list
		/// holds whichever of these classes the active section contains.
		/// </summary>
		private List<ILiegenschaft> GetPropertys()
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				items = gb2AVGrundstuecksbeschrieb.Items;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			List<ILiegenschaft> propertyList = new List<ILiegenschaft>();

			foreach (var item in items)
			{

				if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft))
				{
					var property = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft)item;
					propertyList.Add(property);
				}

				if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche))
				{
					var property = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche)item;
					propertyList.Add(property);
				}

				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft))
				{
					var property = (GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft)item;
					propertyList.Add(property);
				}

				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche))
				{
					var property = (GB2AVMutationstabelleGB2AVMutationstabelleFlaeche)item;
					propertyList.Add(property);
				}

			}

			return propertyList;
		}

		/// <summary>
		/// Collects the Anteil items that link a property to the property it lies on. Only the
		/// Grundstücksbeschrieb Anteil class is matched, in either section.
		/// </summary>
		private List<GB2AVGrundstuecksbeschriebAnteil> GetBaseSurfaceInfosList()
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				items = gb2AVGrundstuecksbeschrieb.Items;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			List<GB2AVGrundstuecksbeschriebAnteil> baseSurfaceInfosList = new List<GB2AVGrundstuecksbeschriebAnteil>();

			foreach (var item in items)
			{

				if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil))
				{
					var property = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil)item;
					baseSurfaceInfosList.Add(property);
				}
			}


			return baseSurfaceInfosList;
		}

		/// <summary>
		/// Maps the nullable property kind to a long name, a short code and a servitude flag. Null
		/// gives ("leer", "-") with the flag false, and the four Selbstrecht kinds give "SdR" with
		/// the flag true. Any value not listed falls to ("unbekannt", "u") with the flag true. For
		/// example, Bergwerk returns ("Bergwerk", "BW") and false.
		/// </summary>
		private Tuple<string, string> GetPropertyTypeString(GB2AVGrundstuecksArtAV? grundstuecksArtAV, out bool isServitude)
		{
			if (grundstuecksArtAV == null)
			{
				isServitude = false;
				return new Tuple<string, string>("leer", "-");
			}

			switch (grundstuecksArtAV)
			{
				case GB2AVGrundstuecksArtAV.Liegenschaft:
					isServitude = false;
					return new Tuple<string, string>("Liegenschaft", "LS");
				case GB2AVGrundstuecksArtAV.SelbstRechtBaurecht:
					isServitude = true;
					return new Tuple<string, string>("SelbstRecht.Baurecht", "SdR");
				case GB2AVGrundstuecksArtAV.SelbstRechtKonzessionsrecht:
					isServitude = true;
					return new Tuple<string, string>("SelbstRecht.Konzessionsrecht", "SdR");
				case GB2AVGrundstuecksArtAV.SelbstRechtQuellenrecht:
					isServitude = true;
					return new Tuple<string, string>("SelbstRecht.Quellenrecht", "SdR");
				case GB2AVGrundstuecksArtAV.SelbstRechtweitere:
					isServitude = true;
					return new Tuple<string, string>("SelbstRecht.weitere", "SdR");
				case GB2AVGrundstuecksArtAV.Bergwerk:
					isServitude = false;
					return new Tuple<string, string>("Bergwerk", "BW");
				default:
					isServitude = true;
					return new Tuple<string, string>("unbekannt", "u");
			}
		}

		/// <summary>
		/// Attaches to the property every remark linked to its TID. A link whose AVBemerkung REF
		/// has no entry in propertyRemarkList is skipped without any message.
		/// </summary>
		private void AddRemarkDetails(PropertyDetailProperty property)
		{
			var gb2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck =
				GetAVBemerkungGrundstueck(property.ID);

			if (gb2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck.Count == 0)
			{
				return;
			}

			foreach (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck propertyRemark
				in gb2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck)
			{
				PropertyDetailRemark existingRemark = null;
				propertyRemarkList.TryGetValue(propertyRemark.AVBemerkung.REF, out existingRemark);
				if (existingRemark != null)
				{
					property.AddRemarkDetail(existingRemark);
				}
			}
		}

		/// <summary>
		/// Returns the link items whose Grundstueck REF equals the given TID. Each call rescans the
		/// whole active section, so the total work grows with properties times items.
		/// </summary>
		internal List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck>
			GetAVBemerkungGrundstueck(string tidProperty)
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				items = gb2AVGrundstuecksbeschrieb.Items;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> avBemerkungGrundstuecke =
				new List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck>();

			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck))
				{
					var bemerkung = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck)item;
					if (bemerkung.Grundstueck.REF == tidProperty)
					{
						avBemerkungGrundstuecke.Add(bemerkung);
					}
				}
			}

			return avBemerkungGrundstuecke;
		}

		/// <summary>
		/// Adds one land cover entry per BodbdAnteil element. The kind is stored as the XML enum
		/// attribute text, not the C# enum name.
		/// </summary>
		private void AddLandcoverAreas(PropertyDetailProperty property,
			GB2AVGrundstuecksbeschriebBodbdAnteil[] landcoverAreas)
		{
			if (landcoverAreas == null)
			{
				//No BB found
				return;
			}

			foreach (var bbarea in landcoverAreas)
			{
				PropertyDetailLandCover newLandcover =
							new PropertyDetailLandCover(bbarea.Art.GetXmlEnumAttributeValueFromEnum(), bbarea.Flaechenmass);
				newLandcover.DescriptionType = bbarea.ArtBezeichnung;
				// Land cover of type Gebaeude is flagged as building area.
				if (bbarea.Art == GB2AVBBArt.Gebaeude)
				{
					newLandcover.IsBuildingArea = true;
				}
				property.AddLandcoverDetails(newLandcover);
			}
		}

		/// <summary>
		/// Adds each plan number together with its NBIdent. A null array means the property has no
		/// plans.
		/// </summary>
		private void AddPlanNumbers(PropertyDetailProperty property, GB2AVGBPlan[] planNumbers)
		{
			if (planNumbers == null)
			{
				//No Numbers found
				return;
			}

			foreach (GB2AVGBPlan number in planNumbers)
			{
				property.AddPlanNumber(number.Nummer, number.NBIdent);
			}
		}

		/// <summary>
		/// Adds the Name of each Flurname entry; a null array adds nothing.
		/// </summary>
		private void AddNamedAreas(PropertyDetailProperty property, GB2AVFlurname[] namedAreas)
		{
			if (namedAreas == null)
			{
				//No Numbers found
				return;
			}

			foreach (GB2AVFlurname namedArea in namedAreas)
			{
				property.AddNamedArea(namedArea.Name);
			}
		}

		/// <summary>
		/// Links the property to every building that a GrundstueckGebaeude item assigns to it,
		/// skipping buildings not found in BuildingDetails. The area on this property is also
		/// recorded in BuildingDetails under a display key such as "123.A (CH99)". AreaOnProperty
		/// on the shared BuildingDetail is overwritten for each property, so for a building on
		/// several properties it holds the value of the last one processed.
		/// </summary>
		private void AddBuildingsToProperty(PropertyDetailProperty property)
		{
			var buildings = GetAVGrundstueckGebaeude(property.ID);
			if (buildings.Count == 0)
			{
				return;
			}

			foreach (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude buildingForProperty in buildings)
			{
				BuildingDetail building = BuildingDetails.GetBuildingForProperty(buildingForProperty.Gebaeude.REF);
				if (building != null)
				{
					var propertyIdentifert = CreateDisplayPropertyEGRIDNumber(property.PropertyNumber,
							property.PropertyNumberAddition, property.EgridString);
					BuildingDetails.AddPropertyArea(buildingForProperty.Gebaeude.REF,
						propertyIdentifert,
						property.PropertyType,
						buildingForProperty.Flaechenmass);
					building.AreaOnProperty = buildingForProperty.Flaechenmass;
					property.AddBuilding(building);
				}
			}
		}

		/// <summary>
		/// For each Anteil item whose flaeche REF is this property, it looks up the property named
		/// by liegt_auf among all properties. It then records that property's display number, its
		/// EGRID and the Anteil area, and skips REFs with no matching property.
		/// </summary>
		private void AddBaseSurfaceInfosToProperty(PropertyDetailProperty property, List<ILiegenschaft> allPropertys,
			List<GB2AVGrundstuecksbeschriebAnteil> baseSurfaceInfosList)
		{
			foreach (var baseSurfaceInfo in baseSurfaceInfosList)
			{
				if (baseSurfaceInfo.flaeche.REF.Equals(property.ID))
				{
					var mother = allPropertys.Where(p => p.GetTID() == baseSurfaceInfo.liegt_auf.REF).FirstOrDefault();
					if (mother != null)
					{
						property.AddPropertyBaseSurfaceInfo(CreateDisplayPropertyNumber(mother.Nummer.GB2AVGrundstueckNummer),
							mother.Nummer.GB2AVGrundstueckNummer.EGRID, baseSurfaceInfo.Flaechenmass);
					}
				}
			}
		}

		/// <summary>
		/// Uses the same scan as GetAVBemerkungGrundstueck, matching link items by their
		/// Grundstueck REF.
		/// </summary>
		internal List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude>
			GetAVGrundstueckGebaeude(string tidProperty)
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				items = gb2AVGrundstuecksbeschrieb.Items;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> avGrundstueckGebaeude =
				new List<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude>();

			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude))
				{
					var buidling = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude)item;
					if (buidling.Grundstueck.REF == tidProperty)
					{
						avGrundstueckGebaeude.Add(buidling);
					}
				}
			}

			return avGrundstueckGebaeude;
		}

		#region RemarkDetails

		private void CreateRemarkDetails()
		{
			CreateListAVBemerkung();
		}

		/// <summary>
		/// Builds the TID-keyed remark dictionary from the AVBemerkung items of the active section.
		/// Dictionary.Add throws on a repeated TID, which aborts the whole rebuild, and for an
		/// unknown file type the dictionary stays empty.
		/// </summary>
		private void CreateListAVBemerkung()
		{
			propertyRemarkList = new Dictionary<string, PropertyDetailRemark>();

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				foreach (var item in gb2AVGrundstuecksbeschrieb.Items)
				{
					if (item.GetType() == typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung))
					{
						var bemerkung = (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung)item;
						PropertyDetailRemark newRemark = new PropertyDetailRemark(bemerkung.GetTID(), bemerkung.Art.ToString());
						newRemark.Remark = bemerkung.Bemerkung;
						newRemark.TypeOther = bemerkung.AndereArt;
						propertyRemarkList.Add(bemerkung.GetTID(), newRemark);
					}
				}
				return;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				foreach (var item in gb2AVMutationstabelle.Items)
				{
					if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung))
					{
						var bemerkung = (GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung)item;
						PropertyDetailRemark newRemark = new PropertyDetailRemark(bemerkung.GetTID(), bemerkung.Art.ToString());
						newRemark.Remark = bemerkung.Bemerkung;
						newRemark.TypeOther = bemerkung.AndereArt;
						propertyRemarkList.Add(bemerkung.GetTID(), newRemark);
					}
				}
				return;
			}

		}

		#endregion

		#region MutationtableDetails

		/// <summary>
		/// Builds MutationtableDetails from the AVMutation item: first one row per Liegenschaft,
		/// Flaeche and deleted property, then the area transfers between rows. Rows are keyed by
		/// their display number, so the in/out entries added at the end must use the same
		/// CreateDisplayPropertyEGRIDNumber format to find them. Without an AVMutation item the
		/// method returns early and MutationtableDetails keeps its previous value.
		/// </summary>
		private void CreatetMutationtableDetailsModel()
		{
			var avMutation = GetAVMutation();
			if (avMutation == null)
			{
				return;
			}
			MutationtableDetails = new MutationtableViewModel(avMutation.GetTID(),
				avMutation.MutationsNummer.GB2AVMutationsNummer.Nummer,
				avMutation.MutationsNummer.GB2AVMutationsNummer.NBIdent);
			MutationtableDetails.Beschrieb = avMutation.Beschrieb;
			MutationtableDetails.EndeTechBereit = avMutation.EndeTechnBereit;
			MutationtableDetails.PlanName = avMutation.DateinamePlan;
			MutationtableDetails.IstProjektMutation = avMutation.istProjektMutation.ToString();

			var propertysInAVMutationBetroffeneGrundstuecke = GetAVMutationBetroffeneGrundstuecke();
			var avMutationLiegenschaften = GetAVMutationLiegenschaften();
			var avMutationFlaechen = GetAVMutationFlaechen();
			var deletedProperties = GetAVMutationGeloeschteLiegenschaften();

			//adding all mutationProperty with flagg if in AVMutation is Included
			foreach (KeyValuePair<string, GB2AVMutationstabelleLiegenschaft> mutableProperty in avMutationLiegenschaften)
			{
				MutationtableProperty newProperty = new MutationtableProperty(mutableProperty.Key);
				newProperty.PropertyNumber = CreateDisplayPropertyEGRIDNumber(mutableProperty.Value.Nummer.GB2AVGrundstueckNummer);
				newProperty.PropertyAreaNew = mutableProperty.Value.Flaechenmass;
				bool isServitude = false;
				var propertyType = GetPropertyTypeString(mutableProperty.Value.GetAvGrundstuecksArtAv(), out isServitude);
				newProperty.PropertyType = propertyType.Item1;
				// A row is flagged as in the mutation when its TID is a betroffeneGrundstuecke
				// REF; after RewriteToMutationTable that holds for every Liegenschaft and Flaeche
				// row.
				if (propertysInAVMutationBetroffeneGrundstuecke.ContainsKey(mutableProperty.Key))
				{
					newProperty.SetAsPropertyInMutation();
				}
				newProperty.Validate();
				MutationtableDetails.AddPropertyInMutation(newProperty.PropertyNumber, newProperty);
			}

			//adding all mutationFlaeche with flagg if in AVMutation is Included
			foreach (KeyValuePair<string, GB2AVMutationstabelleFlaeche> mutableProperty in avMutationFlaechen)
			{
				MutationtableProperty newProperty = new MutationtableProperty(mutableProperty.Key);
				newProperty.PropertyNumber = CreateDisplayPropertyEGRIDNumber(mutableProperty.Value.Nummer.GB2AVGrundstueckNummer);
				newProperty.PropertyAreaNew = mutableProperty.Value.Flaechenmass;
				bool isServitude = true;
				var propertyType = GetPropertyTypeString(mutableProperty.Value.GetAvGrundstuecksArtAv(), out isServitude);
				newProperty.PropertyType = propertyType.Item1;
				if (propertysInAVMutationBetroffeneGrundstuecke.ContainsKey(mutableProperty.Key))
				{
					newProperty.SetAsPropertyInMutation();
				}
				newProperty.Validate();
				MutationtableDetails.AddPropertyInMutation(newProperty.PropertyNumber, newProperty);
			}

			//adding all deleted Properties in the mutation table
			foreach (KeyValuePair<string, GB2AVGrundstueckNummer> deletedProperty in deletedProperties)
			{
				MutationtableProperty newProperty = new MutationtableProperty(deletedProperty.Key);
				newProperty.PropertyNumber = CreateDisplayPropertyEGRIDNumber(deletedProperty.Value);
				// Deleted properties have no new area, so 0.0 is used, and these rows are not
				// passed through Validate like the others.
				newProperty.PropertyAreaNew = 0.0;
				newProperty.SetAsDeletedProperty();

				MutationtableDetails.AddPropertyInMutation(newProperty.PropertyNumber, newProperty);
			}

			//Add the areas in / out for each property
			foreach (KeyValuePair<string, GB2AVMutationstabelleLiegenschaft> mutableProperty in avMutationLiegenschaften)
			{
				// Each Zugang section moves area from its von property into this Liegenschaft,
				// booking the same Flaechenmass as incoming on the receiver and outgoing on the
				// source. For example, 30 from "12 (CH1)" into "15 (CH2)" adds 30 in to row "15
				// (CH2)" and 30 out to row "12 (CH1)". Only Liegenschaften are scanned here, so
				// Flaeche items contribute no transfers.
				var liegenschaft = mutableProperty.Value;
				if (liegenschaft.Zugang != null)
				{
					foreach (GB2AVMutationstabelleAbschnitt von in liegenschaft.Zugang)
					{
						string propertyInto = CreateDisplayPropertyEGRIDNumber(mutableProperty.Value.Nummer.GB2AVGrundstueckNummer);
						string propertyFrom = CreateDisplayPropertyEGRIDNumber(von.von.GB2AVGrundstueckNummer);
						MutationtableDetails.AddAreaInToProperty(propertyInto, propertyFrom, von.Flaechenmass);
						MutationtableDetails.AddAreaOutToProperty(propertyFrom, propertyInto, von.Flaechenmass);
					}
				}
			}
		}

		/// <summary>
		/// Returns the first AVMutation item of the active section. It returns null for a
		/// Grundstücksbeschrieb or when no such item exists.
		/// </summary>
		private GB2AVMutationstabelleAVMutation GetAVMutation()
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				return null;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation))
				{
					return (GB2AVMutationstabelleAVMutation)item;
				}
			}

			return null;
		}

		/// <summary>
		/// Will create a Dicitionalry of all Properties, with the Corrsonding AVMutation number
		/// key is the TID of the Property (aka: betroffeneGrundstuecke)
		/// value is the TID of the AVMutation
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, string> GetAVMutationBetroffeneGrundstuecke()
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				// Returns null here, not an empty dictionary; CreatetMutationtableDetailsModel
				// calls this only for a Mutationstabelle.
				return null;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			Dictionary<string, string> dict = new Dictionary<string, string>();

			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke))
				{
					var avMutationBetroffeneGrundstuecke =
						(GB2AVMutationstabelleAVMutationBetroffeneGrundstuecke)item;
					// Add throws when one property is linked twice, so each property may appear in
					// only one link.
					dict.Add(avMutationBetroffeneGrundstuecke.betroffeneGrundstuecke.REF,
						avMutationBetroffeneGrundstuecke.AVMutation.REF);
				}
			}

			return dict;
		}

		/// <summary>
		/// Returns the Mutationstabelle Liegenschaft items keyed by TID. A Grundstücksbeschrieb
		/// gives an empty dictionary, and a duplicate TID makes Add throw.
		/// </summary>
		private Dictionary<string, GB2AVMutationstabelleLiegenschaft> GetAVMutationLiegenschaften()
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				return new Dictionary<string, GB2AVMutationstabelleLiegenschaft>();
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			Dictionary<string, GB2AVMutationstabelleLiegenschaft> dict =
				new Dictionary<string, GB2AVMutationstabelleLiegenschaft>();

			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft))
				{
					var avLiegenschaft = (GB2AVMutationstabelleLiegenschaft)item;
					dict.Add(avLiegenschaft.GetTID(), avLiegenschaft);
				}
			}

			return dict;
		}

		/// <summary>
		/// Same as GetAVMutationLiegenschaften, but for Flaeche items.
		/// </summary>
		private Dictionary<string, GB2AVMutationstabelleFlaeche> GetAVMutationFlaechen()
		{
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				return new Dictionary<string, GB2AVMutationstabelleFlaeche>();
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			Dictionary<string, GB2AVMutationstabelleFlaeche> dict =
				new Dictionary<string, GB2AVMutationstabelleFlaeche>();

			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche))
				{
					var avFlaeche = (GB2AVMutationstabelleFlaeche)item;
					dict.Add(avFlaeche.GetTID(), avFlaeche);
				}
			}

			return dict;
		}

		/// <summary>
		/// Request alle gelöschten Liegenschafen aus der AVMutation
		/// Diese werden in einer separaten Auflistung der Mutationstabelle angezeigt
		/// Each of this propertys will get an special TID, for later identification on 
		/// the XAML lifest bindings any buttons / lojics etc.
		/// </summary>
		private Dictionary<string, GB2AVGrundstueckNummer> GetAVMutationGeloeschteLiegenschaften()
		{
			Dictionary<string, GB2AVGrundstueckNummer> dict = new Dictionary<string, GB2AVGrundstueckNummer>();
			object[] items = null;

			if (FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
			{
				return dict;
			}

			if (FileType == FileTypeIsOpen.AVGBSMutationstabelle)
			{
				items = gb2AVMutationstabelle.Items;
			}

			// Unlike GetAVMutation, this loop does not stop early, so with several AVMutation
			// items the last one is used.
			GB2AVMutationstabelleAVMutation avMutation = null;
			foreach (var item in items)
			{
				if (item.GetType() == typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation))
				{
					avMutation = (GB2AVMutationstabelleAVMutation)item;
				}
			}

			if (avMutation == null)
			{
				return dict;
			}

			if (avMutation.geloeschteGrundstuecke == null)
			{
				return dict;
			}

			foreach (var item in avMutation.geloeschteGrundstuecke)
			{
				// The key prefers the EGRID and falls back to number plus addition. For example,
				// an empty EGRID with Nummer "45" and NummerZusatz "b" gives "GenDelPropX_45b",
				// and a null addition adds nothing. Two deleted entries with the same key make Add
				// throw.
				string propertyLKey = item.EGRID;
				if (string.IsNullOrEmpty(item.EGRID))
				{
					propertyLKey = $"{item.Nummer}{item.NummerZusatz}";
				}
				string newPropertyKey = $"GenDelPropX_{propertyLKey}";
				dict.Add(newPropertyKey, item);
			}

			return dict;
		}


		#endregion

		#endregion

		/// <summary>
		/// Gets in the orignial Property with Number and a possible Number Addition
		/// Creats the display Canditate for the Mutationstable List
		/// </summary>
		/// <returns></returns>
		private string CreateDisplayPropertyEGRIDNumber(GB2AVGrundstueckNummer gb2avGSNummer)
		{
			return CreateDisplayPropertyEGRIDNumber(gb2avGSNummer.Nummer, gb2avGSNummer.NummerZusatz, gb2avGSNummer.EGRID);
		}

		/// <summary>
		/// If is project mutation no number addition is available
		/// </summary>
		/// <param name="GSNummer"></param>
		/// <param name="EGRID"></param>
		/// <returns></returns>
		private string CreateDisplayPropertyEGRIDNumber(string GSNummer, string EGRID)
		{
			return CreateDisplayPropertyEGRIDNumber(GSNummer, string.Empty, EGRID);
		}

		/// <summary>
		/// Needed due inconsistaties whitin the xml files by rhe way of geneating it
		/// </summary>
		/// <param name="GSNummer"></param>
		/// <param name="GSNummerZusatz"></param>
		/// <param name="EGRID"></param>
		/// <returns></returns>
		private string CreateDisplayPropertyEGRIDNumber(string GSNummer, string GSNummerZusatz, string EGRID)
		{
			// With an addition the result is "number.addition (EGRID)", so "123", "A" and "CH99"
			// give "123.A (CH99)"; without one it is "123 (CH99)". These strings are the row keys
			// of the mutation table, so changing the format changes every lookup that builds them.
			if (!string.IsNullOrEmpty(GSNummerZusatz))
				return string.Format("{0}.{1} ({2})",
					GSNummer, GSNummerZusatz, EGRID);

			return string.Format("{0} ({1})", GSNummer, EGRID);
		}

		/// <summary>
		/// Gets in the orignial Property with Number and a possible Number Addition
		/// </summary>
		/// <param name="gb2avGSNummer"></param>
		/// <returns></returns>
		private string CreateDisplayPropertyNumber(GB2AVGrundstueckNummer gb2avGSNummer)
		{
			return CreateDisplayPropertyNumber(gb2avGSNummer.Nummer, gb2avGSNummer.NummerZusatz);
		}

		/// <summary>
		/// Needed due inconsistaties whitin the xml files by rhe way of geneating it
		/// </summary>
		/// <param name="GSNummer"></param>
		/// <param name="GSNummerZusatz"></param>
		/// <returns></returns>
		private string CreateDisplayPropertyNumber(string GSNummer, string GSNummerZusatz)
		{
			// Works like the EGRID variant without the EGRID: "123" and "A" give "123.A", and a
			// null or empty addition returns the number unchanged.
			if (!string.IsNullOrEmpty(GSNummerZusatz))
				return string.Format("{0}.{1}",
					GSNummer, GSNummerZusatz);

			return GSNummer;
		}
		#endregion
	}
}
