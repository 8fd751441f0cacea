/*
 * Writes an INTERLIS 2 transfer file (XTF) from feature-class data. Run opens an XmlWriter on the
 * output file and writes a TRANSFER root holding a HEADERSECTION (sender and model) and a
 * DATASECTION with one element per exported topic and one element per feature row of each selected
 * table. For each table the feature ids are read first, and geometries and structure rows for
 * those ids are preloaded into the shared MethodData. The table's rows are then read in batches,
 * and each attribute is dispatched by its INTERLIS type through a dictionary of writer delegates.
 * Conversion problems, missing mandatory values and reused TIDs are logged rather than stopping
 * the export, and the logger's end message is returned to the caller.
 */
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.Function;
using BELDERIX.IM.CH.Interlis2.ILIDataType;
using BELDERIX.IM.CH.Interlis2.Logging;
using BELDERIX.IM.CH.Interlis2.Properties;
using BELDERIX.IM.CH.Interlis2.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace BELDERIX.IM.CH.Interlis2.InterlisExport
{
	/// <summary>
	/// Die Klasse ist Zuständig für das erstellen der XTF Datei
	/// </summary>
	public class XTFExport
	{
		/// <summary>
		/// An IliType starting with this prefix is treated as a numeric range and is written
		/// through the NUMERIC writer in HandleAttribut.
		/// </summary>
		private const string RANGEIDENTIFIER = "[";
		/// <summary>
		/// Prefix of reference types. WriteRelation expects the IliType to be exactly this word
		/// plus one target name separated by a single space.
		/// </summary>
		private const string RELATIONIDENTIFIER = "REF ";
		private const string WHITESPACE = " ";
		private const string UNDERLINE = "_";
		private const string UNDEFINED = "@";
		private const string CARRIGERETURN = "#xD";

		/// <summary>
		/// Alle Informationen die für den Export benötigt werden.
		/// </summary>
		private XtfExportData xtfExportData = null;

		/// <summary>
		/// Objekt mit den Daten die vom Exporter gebraucht werden.
		/// </summary>
		private MethodData methodData = null;

		/// <summary>
		/// Register mit der Tid Verwendung main Datei.
		/// </summary>
		private TidRegister tidRegister = null;

		/// <summary>
		/// Die Funktionen je IliType
		/// </summary>
		private Dictionary<string, Delegate> functions = null;

		/// <summary>
		/// Die Logger instanz.
		/// </summary>
		private ExportLogger logger = null;

		/// <summary>
		/// Initialisiert eine Neue instanz der XtfExport.
		/// </summary>
		/// <param name="exportData">Die Daten für den XTF-Exporter.</param>
		internal XTFExport(XtfExportData exportData)
		{
			// Only the delegate dictionary is built here. Logger, writer, MethodData and TID
			// register are created anew on each run.
			this.xtfExportData = exportData;
			this.InitalizeFunctionDictionary();
		}

		/// <summary>
		/// Maps each INTERLIS type name to a writer delegate, with a different signature per group:
		/// value writers take attribute and value, and date writers add a DateTimeType. Year
		/// writers also take a min/max tuple, geometry writers take a 3D flag and the feature id,
		/// and STRUCTURE takes the parent fid. DynamicInvoke checks arguments only at run time, so
		/// HandleAttribut must pass exactly these argument types. "CheckIsOptional" is not a type
		/// but the handler used for null values.
		/// </summary>
		private void InitalizeFunctionDictionary()
		{
			this.functions = new Dictionary<string, Delegate>
			{
				{ "TEXT", new Action<IliAttribute, object>(this.WriteText) },
				{ "MTEXT", new Action<IliAttribute, object>(this.WriteText) },
				{ "BOOLEAN", new Action<IliAttribute, object>(this.WriteBoolean) },
				{ "HALIGNMENT", new Action<IliAttribute, object>(this.WriteHAli) },
				{ "VALIGNMENT", new Action<IliAttribute, object>(this.WriteVAli) },
				{ "DOMAIN", new Action<IliAttribute, object>(this.WriteDomain) },
				{ "TIME", new Action<IliAttribute, object, DateTimeType>(this.WriteDateTime) },
				{ "DATE", new Action<IliAttribute, object, DateTimeType>(this.WriteDateTime) },
				{ "DATETIME", new Action<IliAttribute, object, DateTimeType>(this.WriteDateTime) },
				{ "DATEILI1", new Action<IliAttribute, object, DateTimeType>(this.WriteDateTime) },
				{ "YEAR", new Action<IliAttribute, object, DateTimeType>(this.WriteDateTime) },
				{ "GREGORIANYEAR", new Action<IliAttribute, object, DateTimeType, Tuple<int, int>>(this.WriteYearFromDateTime) },
				{ "SIA405YEAR", new Action<IliAttribute, object, DateTimeType, Tuple<int, int>>(this.WriteYearFromDateTime) },
				{ "STRUCTURE", new Action<IliAttribute, long>(this.WriteStructure) },
				{ "COORD2", new Action<IliAttribute, bool, long>(this.WritePointCoord) },
				{ "COORD3", new Action<IliAttribute, bool, long>(this.WritePointCoord) },
				{ "AREA2D", new Action<IliAttribute, bool, long>(this.WriteArea) },
				{ "AREA3D", new Action<IliAttribute, bool, long>(this.WriteArea) },
				{ "SURFACE2D", new Action<IliAttribute, bool, long>(this.WriteSurface) },
				{ "SURFACE3D", new Action<IliAttribute, bool, long>(this.WriteSurface) },
				{ "POLYLINE2D", new Action<IliAttribute, bool, long>(this.WritePolyline) },
				{ "POLYLINE3D", new Action<IliAttribute, bool, long>(this.WritePolyline) },
				{ "NUMERIC", new Action<IliAttribute, object>(this.WriteNumber) },
				{ "DEGREES", new Action<IliAttribute, object>(this.WriteAngle) },
				{ "GRADS", new Action<IliAttribute, object>(this.WriteAngle) },
				{ "RADIANS", new Action<IliAttribute, object>(this.WriteAngle) },
				{ "RELATION", new Action<IliAttribute, object>(this.WriteRelation) },
				{ "CheckIsOptional", new Action<IliAttribute>(this.CheckIsOptionalAndLog) },
			};


		}

		/// <summary>
		/// Run the Xtf Export
		/// </summary>
		/// <param name="exportProgressBarData">Object for Progress bar</param>
		/// <returns>the logFile output for nonmodal step</returns>
		internal string Run(IExportProgressData exportProgressBarData)
		{
			// Runs the whole export synchronously and returns the text the logger builds for its
			// task end.
			return this.WirteXtfOutPut(exportProgressBarData);
		}

		//********************************** Hilfmethoden ************************************
		private string WirteXtfOutPut(IExportProgressData exportProgressBarData)
		{
			// Logger, MethodData and TidRegister are recreated per run, so duplicate TID detection
			// and the current topic, table and fid state start empty for every export.
			this.logger = new ExportLogger(this.xtfExportData.LogFile.FullName, this.xtfExportData.DocumentName);
			this.methodData = new MethodData();
			this.tidRegister = new TidRegister();

			string outputPath = this.xtfExportData.OutputFile.FullName;
			// Every Write* method writes through methodData.interlisWriter, so the writer must
			// exist before the first of them runs.
			this.methodData.interlisWriter = XmlWriter.Create(outputPath, this.methodData.settings);

			exportProgressBarData.IliModel = this.xtfExportData.GetIliModelName();
			exportProgressBarData.PerformStep();

			// Emits the XML declaration. The progress steps around it advance the bar through its
			// fixed stages.
			this.methodData.interlisWriter.WriteStartDocument();

			exportProgressBarData.PerformStep();

			this.WriteTransferTag(exportProgressBarData);

			// Close flushes the XML to the output file. The end message is read from the logger
			// before it is disposed, since disposing ends its use.
			this.methodData.interlisWriter.Close();

			string logFileMessage = this.logger.GetTaskEndMessageToDisplay();
			this.logger.Dispose();

			return logFileMessage;
		}

		/// <summary>
		/// Writes the TRANSFER root in the namespace from the resources, declares the xsi prefix
		/// and schemaLocation, then writes the header and data sections in that order. The progress
		/// steps between them mark each stage.
		/// </summary>
		private void WriteTransferTag(IExportProgressData exportProgressBarData)
		{
			this.methodData.interlisWriter.WriteStartElement("TRANSFER", Resources.xmlns_prefix);
			this.methodData.interlisWriter.WriteAttributeString("xmlns", "xsi", null, Resources.xmlns_xsi_prefix);
			this.methodData.interlisWriter.WriteAttributeString("xsi", "schemaLocation", null, Resources.xsi_schemaLocation_prefix);

			exportProgressBarData.PerformStep();

			this.WritHeadSection();

			exportProgressBarData.PerformStep();

			this.WriteDataSection(exportProgressBarData);

			exportProgressBarData.PerformStep();

			this.methodData.interlisWriter.WriteEndElement();//TRANSFER
		}

		private void WritHeadSection()
		{
			// A missing sender is only logged. The export continues and writes whatever value
			// GetSenderName left in senderName as the SENDER attribute.
			if (!this.xtfExportData.GetSenderName(out string senderName))
			{
				this.logger.Error(Resources.ExportLogMessageHeadersectionSenderNotFound);
			}

			this.logger.InfoHeadersection(senderName);

			this.methodData.interlisWriter.WriteStartElement("HEADERSECTION");
			// The transfer format version written for every export.
			this.methodData.interlisWriter.WriteAttributeString("VERSION", "2.3");
			this.methodData.interlisWriter.WriteAttributeString("SENDER", senderName);

			this.WriteModels();

			this.methodData.interlisWriter.WriteEndElement();//HEADERSECTION
		}

		private void WriteModels()
		{
			this.methodData.interlisWriter.WriteStartElement("MODELS");

			this.WriteIliModel();

			this.methodData.interlisWriter.WriteEndElement();//MODELS
		}

		/// <summary>
		/// Writes one MODEL element. NAME is always written, while VERSION and URI are omitted when
		/// null or empty.
		/// </summary>
		private void WriteIliModel()
		{
			this.logger.InfoModel(this.xtfExportData.GetIliModelName());

			this.methodData.interlisWriter.WriteStartElement("MODEL");
			this.methodData.interlisWriter.WriteAttributeString("NAME", this.xtfExportData.GetIliModelName());

			string modelVersion = this.xtfExportData.GetIliModelVersion();
			if (!string.IsNullOrEmpty(modelVersion))
			{
				this.methodData.interlisWriter.WriteAttributeString("VERSION", modelVersion);
			}

			string modelURI = this.xtfExportData.GetIliModelUri();
			if (!string.IsNullOrEmpty(modelURI))
			{
				this.methodData.interlisWriter.WriteAttributeString("URI", modelURI);
			}

			this.methodData.interlisWriter.WriteEndElement(); //MODEL
		}

		private void WriteDataSection(IExportProgressData exportProgressBarData)
		{
			this.logger.InfoDatasection();

			this.methodData.interlisWriter.WriteStartElement("DATASECTION");

			// Topics arrive ordered by SortOrder, and one is written only when its SortOrder is
			// greater than the last written one. Of several topics sharing a SortOrder, only the
			// first is exported; for orders 1, 2, 2, 3 the first, second and fourth topic are
			// written. Starting at -1 lets a topic with SortOrder 0 through.
			long lastSortOrder = -1;
			foreach (IliTopic iliTopic in this.xtfExportData.GetSelectedAndOrderedTopics())
			{
				exportProgressBarData.IliTopic = iliTopic.IliTopicName;
				// currentIliTopic is set even for a topic that is then skipped. WriteClasses reads
				// it to select the tables of the topic.
				this.methodData.currentIliTopic = iliTopic;

				if (lastSortOrder < iliTopic.SortOrder)
				{
					lastSortOrder = iliTopic.SortOrder;

					// The element name joins model and topic with a dot, so model "M" and topic
					// "T" give "M.T".
					string topicXmlName = string.Format("{0}.{1}", this.xtfExportData.GetIliModelName(), iliTopic.IliTopicName);
					this.methodData.interlisWriter.WriteStartElement(topicXmlName);
					this.logger.InfoTopic(iliTopic.IliTopicName, this.methodData.GetCurrentTopicTID());

					// BID uses the same topic TID that was just logged.
					this.methodData.interlisWriter.WriteAttributeString("BID", this.methodData.GetCurrentTopicTID());

					this.WriteClasses(exportProgressBarData);

					this.methodData.interlisWriter.WriteEndElement(); //TIOPIC
				}
			}

			this.methodData.interlisWriter.WriteEndElement(); //DATASECTION
		}

		/// <summary>
		/// For each selected table of the current topic, reads all FIDs and preloads geometries and
		/// structures for them. It then reads the attribute rows in batches and writes one element
		/// with a TID per row, with the attributes inside.
		/// </summary>
		private void WriteClasses(IExportProgressData exportProgressBarData)
		{
			foreach (IliTable table in this.xtfExportData.GetSelectedAndOrderedTables(this.methodData.currentIliTopic))
			{
				exportProgressBarData.IliClass = table.IliTableName;
				exportProgressBarData.ResetFeatureCounter();

				this.logger.InfoClass(table.IliTableName);

				// The writers and MethodData read currentIliTable, so it must be set before any
				// preload or row writing for this table.
				this.methodData.currentIliTable = table;

				ICollection<long> fidList;
				try
				{
					// If the FIDs cannot be fetched, the whole table is skipped after logging the
					// table error and the exception message.
					fidList = this.methodData.currentIliTable.FeatureClass.GetFeatures().FIDs.ToList();
				}
				catch (Exception ex)
				{
					this.logger.Error(string.Format(Resources.ExportLogErrorWriteClassSelectTableProblem, table.FClassName));
					this.logger.Info(ex.Message);
					continue;
				}

				// A table without features logs a count of 0 and writes no element.
				if (fidList.Count() < 1)
				{
					this.logger.Info(string.Format(Resources.ExportLogEndCountExportetedDatarows, "0"));
					continue;
				}

				exportProgressBarData.AllFeatureCounter = fidList.Count();

				// Both preloads must run before the rows are written. The geometry and structure
				// writers only look up the lists filled here, keyed by attribute name and fid.
				this.ReadAllGeom(fidList);
				this.ReadAllStructures(fidList);

				var xmlClassName = this.methodData.GetCurrentClassXmlName(this.xtfExportData.GetIliModelName());

				var attributes = this.methodData.currentIliTable.GetIliAttributes();

				// The table's select gets a WHERE clause per batch. Each batch yields a condition
				// text (Key) and the parameters it refers to (Value).
				var statementTemplate = this.methodData.currentIliTable.SelectStatement + " WHERE {0}";

				foreach (var batch in this.xtfExportData.Connection.BuildMultipleInConditionsEnumerable(fidList, this.methodData.currentIliTable.FeatureClass.Attributes.PrimaryKey))
				{
					var sql = string.Format(statementTemplate, batch.Key);
					using (var command = new Autodesk.Map.IM.Data.Provider.Command(sql, this.xtfExportData.Connection))
					{
						command.Parameters.AddRange(batch.Value);

						// An exception while reading a batch logs the table error and moves on to
						// the next batch. Batches already written stay in the file.
						try
						{
							using (var reader = command.ExecuteReader())
							{
								while (reader.Read())
								{
									exportProgressBarData.FeatureCounterSetStep();

									//Start Feature
									long currentFid = reader.GetInt64(0);
									this.methodData.currentFid = currentFid;

									string currentInterlisTid = string.Empty;
									// A row with a null or empty stored TID gets a TID generated
									// by MethodData from its fid.
									if (reader.IsDBNull(1) || string.IsNullOrEmpty(reader.GetString(1)))
									{
										currentInterlisTid = this.methodData.GetGeneratedObjectTID(currentFid);
									}
									else
									{
										currentInterlisTid = reader.GetString(1);
									}

									// The register stores each TID with its class name. A TID
									// already used is logged as an error, but the element is still
									// written with it.
									if (!this.tidRegister.CheckTidAndRegister(currentInterlisTid, this.methodData.currentIliTable.IliTableName))
									{
										this.logger.Error(string.Format(Resources.ExportLogErrorFoundAlreadUsedTid, this.methodData.currentIliTable.IliTableName, currentInterlisTid));
									}

									this.methodData.interlisWriter.WriteStartElement(xmlClassName);
									this.methodData.interlisWriter.WriteAttributeString("TID", currentInterlisTid);

									var currentIndex = 2;

									this.HandleAttribut(attributes, reader, currentIndex, currentFid);

									//End Feature
									this.methodData.interlisWriter.WriteEndElement(); //xmlClassName
								}
							}
						}
						catch (Exception ex)
						{
							this.logger.Error(string.Format(Resources.ExportLogErrorWriteClassSelectTableProblem, table.FClassName));
							this.logger.Info(ex.Message);
							continue;
						}
					}
				}

				// Logs the progress counter, which was reset when this table started, as the
				// number of exported rows.
				this.logger.Info(string.Format(Resources.ExportLogEndCountExportetedDatarows, exportProgressBarData.FeatureCounter));
			}
		}

		/// <summary>
		/// Walks the attributes in order and keeps currentIndex in step with the record's columns.
		/// Scalar attributes read the column at currentIndex and advance it. Geometry attributes
		/// (own SelectStatement) and STRUCTURE attributes take no column and use the preloaded data
		/// found by currentFid. The same method serves main rows and cached structure rows.
		/// </summary>
		private void HandleAttribut(List<IliAttribute> attributes, IDataRecord reader, int currentIndex, long currentFid)
		{
			foreach (IliAttribute interlisAttr in attributes)
			{
				// Types in the dictionary go through the switches below. Types starting with "["
				// or "REF " are handled as range or reference, and any other type is logged as
				// invalid.
				if (this.functions.ContainsKey(interlisAttr.IliType))
				{
					// An empty SelectStatement means the value comes from the current record. A
					// non-empty one means the attribute is a geometry that ReadAllGeom loaded
					// separately.
					if (interlisAttr.SelectStatement.Equals(string.Empty))
					{
						// Each case advances currentIndex itself and leaves with continue, which
						// skips the increment at the end of the loop. Dropping either step would
						// shift every following attribute onto the wrong column.
						switch (interlisAttr.IliType)
						{
							//threat Attributes with same handling
							case "TEXT":
							case "MTEXT":
							case "BOOLEAN":
							case "HALIGNMENT":
							case "VALIGNMENT":
							case "DOMAIN":
								// A database null goes to CheckIsOptional, which logs only for
								// mandatory attributes and writes no element.
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value);
								}

								currentIndex++;
								continue;

							case "DEGREES":
							case "GRADS":
							case "RADIANS":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value);
								}

								currentIndex++;
								continue;

							// The date cases differ only in the DateTimeType passed, which selects
							// both the accepted input patterns and the output pattern.
							case "TIME":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.XMLTime);
								}

								currentIndex++;
								continue;

							case "DATE":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.XMLDate);
								}

								currentIndex++;
								continue;

							case "DATEILI1":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.INTERLIS_1_DATE);
								}

								currentIndex++;
								continue;

							case "DATETIME":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.XMLDateTime);
								}

								currentIndex++;
								continue;

							case "YEAR":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.Year);
								}

								currentIndex++;
								continue;

							// Gregorian years must lie between 1582 and 2999. A value of 1500 is
							// logged as a range error and not written.
							case "GREGORIANYEAR":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.GregorianYear, new Tuple<int, int>(1582, 2999));
								}

								currentIndex++;
								continue;

							// SIA405 years must lie between 1800 and 2100. For example, 2050 is
							// written and 1750 is logged.
							case "SIA405YEAR":
								if (reader.IsDBNull(currentIndex))
								{
									this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
								}
								else
								{
									object value = reader.GetValue(currentIndex);
									this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, value, DateTimeType.SIA405Year, new Tuple<int, int>(1800, 2100));
								}

								currentIndex++;
								continue;

							// A STRUCTURE has no column in the record, so currentIndex is not
							// advanced. The fid is passed as parent key to find the preloaded
							// child rows.
							case "STRUCTURE":
								if (interlisAttr.IliStructureId.Equals(null))
								{
									this.logger.Error(string.Format(Resources.ExportLogDatatypeReferenceNonStructureId, interlisAttr.IliName));
									continue;
								}

								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, currentFid);
								continue;

							// A dictionary type with no case here and no own SelectStatement, such
							// as NUMERIC or a geometry type, uses up one column and writes
							// nothing.
							default:
								currentIndex++;
								continue;
						}
					}
					else
					{
						// Geometry writers get the 3D flag (false for the 2D and COORD2 types,
						// true for the 3D and COORD3 types) and the fid. They continue without
						// advancing currentIndex because the geometry is not in the record.
						switch ( interlisAttr.IliType )
						{
							case "COORD2":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, false, currentFid);
								continue;

							case "COORD3":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, true, currentFid);
								continue;

							case "AREA2D":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, false, currentFid);
								continue;

							case "AREA3D":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, true, currentFid);
								continue;

							case "SURFACE2D":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, false, currentFid);
								continue;

							case "SURFACE3D":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, true, currentFid);
								continue;

							case "POLYLINE2D":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, false, currentFid);
								continue;

							case "POLYLINE3D":
								this.functions[interlisAttr.IliType].DynamicInvoke(interlisAttr, true, currentFid);
								continue;

							default:
								continue;
						}
					}
				}
				else if (interlisAttr.IliType.StartsWith(XTFExport.RANGEIDENTIFIER))
				{
					if (reader.IsDBNull(currentIndex))
					{
						this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
					}
					else
					{
						object value = reader.GetValue(currentIndex);
						this.functions["NUMERIC"].DynamicInvoke(interlisAttr, value);
					}
				}
				else if (interlisAttr.IliType.StartsWith(XTFExport.RELATIONIDENTIFIER))
				{
					// Reference types write the column value as the REF target of an element.
					if (reader.IsDBNull(currentIndex))
					{
						this.functions["CheckIsOptional"].DynamicInvoke(interlisAttr);
					}
					else
					{
						object value = reader.GetValue(currentIndex);
						this.functions["RELATION"].DynamicInvoke(interlisAttr, value);
					}
				}
				else
				{
					// An unknown type is logged and still uses up one column, so later attributes
					// keep their positions.
					this.logger.Error(string.Format(Resources.ExportLogDatatypeIsNotValid, interlisAttr.IliType));
				}

				// Reached only by range, reference and unknown types, since every switch case
				// leaves with continue.
				currentIndex++;
			}
		}

		/// <summary>
		/// Lädt geometrien zu den jeweiligen fid in die MethodData.List<GeomData>
		/// </summary>
		private void ReadAllGeom(ICollection<long> fids)
		{
			// For each geometry attribute of the current table, runs that attribute's own select
			// filtered on F.FID in batches. It stores each non-null geometry (column 1) under the
			// attribute name and the fid from column 0.
			var geomFields = this.methodData.currentIliTable.GetIliGeomAttributes();

			if (geomFields.Count > 0)
			{
				// A new geometry list replaces the previous table's only when this table has
				// geometry attributes.
				this.methodData.CreateNewGeomList();
			}
			
			foreach (IliAttribute geomField in geomFields)
			{
				var statementTemplate = geomField.SelectStatement + " WHERE {0}";

				foreach (var batch in this.xtfExportData.Connection.BuildMultipleInConditionsEnumerable("F.FID", fids, this.methodData.currentIliTable.FeatureClass.Attributes.PrimaryKey))
				{
					var sql = string.Format(statementTemplate, batch.Key);
					using (var command = new Autodesk.Map.IM.Data.Provider.Command(sql, this.xtfExportData.Connection))
					{
						command.Parameters.AddRange(batch.Value);

						try
						{
							using (var reader = command.ExecuteReader())
							{
								while (reader.Read())
								{
									var geom = reader.GetGeometry(1); 
									// Null geometries are not stored, so the writers later find no
									// entry for that fid and treat the value as missing.
									if (geom != null) this.methodData.geometryList.AddGeometry(geomField.IliName, reader.GetInt64(0), geom);
								}
							}
						}
						catch
						{
							// A failing batch is skipped without a log entry. Its features then
							// have no geometry when their rows are written.
							continue;
						}
					}
				} 
			}
		}

		/// <summary>
		/// Lädt alle Structuren zu den jeweiligen fid in die MethodData.List<StructureData>
		/// </summary>
		private void ReadAllStructures(ICollection<long> fids)
		{
			// For each structure attribute, runs the structure table's select filtered on
			// F.FID_PARENT, where column 0 is the structure row's own fid and column 1 the parent
			// fid used as key. Each row is copied into a BasicDataRecordCache so HandleAttribut
			// can read it after this reader is closed.
			var structureFields = this.methodData.currentIliTable.GetIliStructureAttributes();

			if (structureFields.Count > 0)
			{
				this.methodData.CreateNewStructureList();
			}

			foreach (IliAttribute structureField in structureFields)
			{
				IliTable iliTable = this.xtfExportData.GetIliTableById(structureField.IliStructureId);
				// Attributes whose structure table id resolves to no table are skipped here.
				// WriteStructure logs that case when the row is written.
				if (iliTable == null) continue;

				var statementTemplate = iliTable.SelectStatement + " WHERE {0}";

				foreach (var batch in this.xtfExportData.Connection.BuildMultipleInConditionsEnumerable("F.FID_PARENT", fids, this.methodData.currentIliTable.FeatureClass.Attributes.PrimaryKey))
				{
					var sql = string.Format(statementTemplate, batch.Key);
					using (var command = new Autodesk.Map.IM.Data.Provider.Command(sql, this.xtfExportData.Connection))
					{
						command.Parameters.AddRange(batch.Value);

						try
						{
							using (var reader = command.ExecuteReader())
							{
								// The column schema is converted once per reader and shared by
								// every cached row of that batch.
								var dtableSchema = new DataTableSchemaConverter().ToDataTableColumns(reader.GetSchemaTable());

								while (reader.Read())
								{
									var dataRecordCache = BasicDataRecordCache.Create(dtableSchema, reader);
									if (dataRecordCache != null) this.methodData.structureList.AddStructureData(structureField.IliName, reader.GetInt64(1), dataRecordCache); 
								}
							}
						}
						catch
						{
							// A failing batch is skipped without a log entry, leaving those
							// parents without structure rows.
							continue;
						}
					} 
				}
			}
		}

		/// <summary>
		/// Writes a TEXT or MTEXT value as a plain element. If ToString fails, an error is logged
		/// for the current fid and nothing is written.
		/// </summary>
		private void WriteText(IliAttribute attr, object value)
		{
			string textValue = string.Empty;
			try
			{
				textValue = value.ToString();
			}
			catch
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.XTFExport_WriteText_KonnteDenWertFür0NichtKonvertieren, attr.IliName));
				return;
			}

			// MTEXT keeps line breaks as CR LF, and TEXT turns them into spaces; the TEXT type
			// string does not contain "MTEXT".
			if (attr.IliType.Contains("MTEXT"))
			{
				textValue = this.ReplaceMapCrLf(textValue, true);
			}
			else
			{
				textValue = this.ReplaceMapCrLf(textValue, false);
			}

			this.WriteElement(attr.IliName, textValue);
		}

		/// <summary>
		/// Ersetzt Cr Lf durch ein passenden Wert für den Interlisers
		/// </summary>
		/// <param name="text">der Text in welchem die zeichen ersetzt werden sollen</param>
		/// <param name="isMText">hat der Text CrLf oder verwenden wir ein Space</param>
		/// <returns>den ersetzten Text</returns>
		private string ReplaceMapCrLf(string text, bool isMText)
		{
			var replaceWith = " ";
			if (isMText)
			{
				replaceWith = "\r\n";
			}

			return this.ReplaceCrLf(text, replaceWith);
		}

		/// <summary>
		/// Replaces the literal two-character sequences backslash-P and backslash-n, not real
		/// newline characters. With a space as replacement, "a\Pb" becomes "a b".
		/// </summary>
		private string ReplaceCrLf(string oldText, string replaceText)
		{
			oldText = oldText.Replace("\\P", replaceText);
			oldText = oldText.Replace("\\n", replaceText);
			return oldText;
		}

		/// <summary>
		/// The value mapper turns the database value into the boolean text. Unmappable values are
		/// logged and not written.
		/// </summary>
		private void WriteBoolean(IliAttribute attr, object value)
		{
			string boolString = string.Empty;
			if (!this.methodData.valueMapper.GetBooleanValue(value, out boolString))
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.XTFExport_WriteText_KonnteDenWertFür0NichtKonvertieren, attr.IliName));
				return;
			}

			this.WriteElement(attr.IliName, boolString);
		}

		/// <summary>
		/// wandelt ein int value in den HAli
		/// </summary>
		/// <param name="attr">für logfile</param>
		/// <param name="value">der value welcher zu konvertieren ist</param>
		private void WriteHAli(IliAttribute attr, object value)
		{
			// The mapper turns the stored value into the horizontal alignment text. A failed
			// mapping logs and writes nothing.
			string hAli = string.Empty;
			if (!this.methodData.valueMapper.GetHaligmentValue(value, out hAli))
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorHaliValiConvert, attr.IliName));
				return;
			}

			this.WriteElement(attr.IliName, hAli);
		}

		/// <summary>
		/// wandelt ein int value in den VAli
		/// </summary>
		/// <param name="attr">für logfile</param>
		/// <param name="value">der value welcher zu konvertieren ist</param>
		private void WriteVAli(IliAttribute attr, object value)
		{
			// Same as WriteHAli, for the vertical alignment.
			string vAli = string.Empty;
			if (!this.methodData.valueMapper.GetValigmentValue(value, out vAli))
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorHaliValiConvert, attr.IliName));
				return;
			}

			this.WriteElement(attr.IliName, vAli);
		}

		/// <summary>
		/// Domain values are written as their text, without mapping.
		/// </summary>
		private void WriteDomain(IliAttribute attr, object value)
		{
			this.WriteElement(attr.IliName, value.ToString());
		}

		/// <summary>
		/// Schreibt in die Writer ein Date, Time oder DateTime
		/// </summary>
		/// <param name="attr">Ili Attribut mit Pattern</param>
		/// <param name="value">Der zu schreibende Wert</param>
		/// <param name="inputType">Art des ILI typen</param>
		private void WriteDateTime(IliAttribute attr, object value, DateTimeType inputType)
		{
			// A DateTime value is used directly. Any other value is parsed from its text with the
			// invariant culture, and any of the input patterns for the type may match. For
			// XMLDate, "31.12.2020" matches "dd.MM.yyyy" and is written as "2020-12-31". Parse
			// errors and other failures are logged with different messages.
			DateTime dateTimeValue;
			try
			{
				dateTimeValue = value is DateTime directValue ? directValue : DateTime.ParseExact(value.ToString(), this.GetDateTimeInputPattern(inputType), CultureInfo.InvariantCulture, DateTimeStyles.None);
			}
			catch (FormatException)
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorDateTimeInputConvert, attr.IliName));
				return;
			}
			catch
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorGenConvertToString, attr.IliName));
				return;
			}

			try
			{
				// The output pattern depends on the type, so the same input can produce a date, a
				// time or a full timestamp.
				string dateTimeOutput = dateTimeValue.ToString(this.GetDateTimeOutputPattern(inputType));
				this.WriteElement(attr.IliName, dateTimeOutput);
			}
			catch (FormatException)
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorDateTimeOutputFormat, attr.IliName));
			}
			catch
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorGenOutput, attr.IliName));
			}
		}

		/// <summary>
		/// Schreibt in die Writer ein Year from Date, or DateTime
		/// </summary>
		/// <param name="attr">Ili Attribut mit Pattern</param>
		/// <param name="value">Der zu schreibende Wert</param>
		/// <param name="inputType">Art des ILI typen</param>
		/// <param name="range">Item1 = min jahr, Item2 = max Jahr</param>
		private void WriteYearFromDateTime(IliAttribute attr, object value, DateTimeType inputType, Tuple<int, int> range)
		{
			// Parses like WriteDateTime, then formats only the year with "yyyy". The year is
			// written only if it lies within the inclusive range given by Item1 and Item2.
			DateTime dateTimeValue;
			try
			{
				dateTimeValue = value is DateTime directValue ? directValue : DateTime.ParseExact(value.ToString(), this.GetDateTimeInputPattern(inputType), CultureInfo.InvariantCulture, DateTimeStyles.None);
			}
			catch (FormatException)
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorDateTimeInputConvert, attr.IliName));
				return;
			}
			catch
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorGenConvertToString, attr.IliName));
				return;
			}

			try
			{
				string dateTimeOutput = dateTimeValue.ToString(this.GetDateTimeOutputPattern(inputType));
				// The formatted year is parsed back to an int only to compare it with the range;
				// the text form is what gets written.
				int value32 = int.Parse(dateTimeOutput);

				if (value32 < range.Item1 || value32 > range.Item2)
				{
					this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorDateTimeOutputRange, attr.IliName));
					return;
				}

				this.WriteElement(attr.IliName, dateTimeOutput);
			}
			catch (FormatException)
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorDateTimeOutputFormat, attr.IliName));
			}
			catch
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorGenOutput, attr.IliName));
			}
		}

		/// <summary>
		/// Date and year types accept a date alone or a date with time, in year-first or dotted
		/// day-first order. XMLTime also accepts a bare time, while XMLDateTime needs both date and
		/// time.
		/// </summary>
		private string[] GetDateTimeInputPattern(DateTimeType inputType)
		{
			var patterns = new List<string>();

			switch (inputType)
			{
				case DateTimeType.XMLDate:
				case DateTimeType.INTERLIS_1_DATE:
				case DateTimeType.Year:
				case DateTimeType.GregorianYear:
				case DateTimeType.SIA405Year:
					patterns.Add("yyyy-MM-dd");
					patterns.Add("dd.MM.yyyy");
					patterns.Add("yyyy-MM-dd HH:mm:ss");
					patterns.Add("dd.MM.yyyy HH:mm:ss");
					break;

				case DateTimeType.XMLTime:
					patterns.Add("HH:mm:ss");
					patterns.Add("yyyy-MM-dd HH:mm:ss");
					patterns.Add("dd.MM.yyyy HH:mm:ss");
					break;

				case DateTimeType.XMLDateTime:
					patterns.Add("yyyy-MM-dd HH:mm:ss");
					patterns.Add("dd.MM.yyyy HH:mm:ss");
					break;

				default:
					break;
			}

			return patterns.ToArray();
		}

		/// <summary>
		/// Example outputs for 31 Dec 2020 08:05: XMLDate "2020-12-31", XMLTime "08:05:00.000",
		/// XMLDateTime "2020-12-31T08:05:00.000", INTERLIS_1_DATE "20201231", year types "2020".
		/// The T is not a format letter and is copied as is.
		/// </summary>
		private string GetDateTimeOutputPattern(DateTimeType inputType)
		{
			string pattern = string.Empty;

			switch (inputType)
			{
				case DateTimeType.XMLDate:
					pattern = "yyyy-MM-dd";
					break;

				case DateTimeType.XMLTime:
					pattern = "HH:mm:ss.fff";
					break;

				case DateTimeType.XMLDateTime:
					pattern = "yyyy-MM-ddTHH:mm:ss.fff";
					break;

				case DateTimeType.INTERLIS_1_DATE:
					pattern = "yyyyMMdd";
					break;

				case DateTimeType.Year:
				case DateTimeType.GregorianYear:
				case DateTimeType.SIA405Year:
					pattern = "yyyy";
					break;

				default:
					break;
			}

			return pattern;
		}

		/// <summary>
		/// Writes the attribute element with one class element per structure row preloaded for the
		/// parent fid. Each row's attributes are written through HandleAttribut from column 2,
		/// since columns 0 and 1 hold the row's own fid and the parent fid. Structure elements get
		/// no TID.
		/// </summary>
		private void WriteStructure(IliAttribute attr, long parentKey)
		{
			var IliTable = this.xtfExportData.GetIliTableById(attr.IliStructureId);
			if (IliTable == null)
			{
				this.logger.Error(string.Format(Resources.XTFExport_WriteStructure_Error, attr.IliName));
				return;
			}

			var structureDatas = this.methodData.structureList.GetDataRecordList(attr.IliName, parentKey);
			// Without rows, a mandatory attribute logs an error and an optional one stays silent.
			// In both cases no element is written.
			if (structureDatas.Count < 1)
			{
				if (!attr.Optional)
				{
					string logMessage = string.Format(Resources.XTFExport_WriteStructure_Attribute_Error, attr.IliName, parentKey);
					this.logger.Error(logMessage);
				}

				return;
			}

			this.methodData.interlisWriter.WriteStartElement(attr.IliName);

			var xmlClassName = this.methodData.GetClassXmlName(IliTable);
			var attributes = IliTable.GetIliAttributes();

			foreach (var structure in structureDatas)
			{
				// This fid is the structure row's own id, used by HandleAttribut as key for nested
				// lookups. methodData.currentFid is not changed, so errors still name the main
				// feature.
				var currentFid = structure.GetInt64(0);

				this.methodData.interlisWriter.WriteStartElement(xmlClassName);

				int currentIndex = 2;
				this.HandleAttribut(attributes, structure, currentIndex, currentFid);

				this.methodData.interlisWriter.WriteEndElement();
			}

			this.methodData.interlisWriter.WriteEndElement();
		}

		/// <summary>
		/// Erstellt eine Koordinate tag mit subtags für ein Punkt
		/// </summary>
		/// <param name="attr">Datenfeld wo der Punkt auslöst</param>
		/// <param name="is3D">sollen Z Werte geschrieben weden</param>
		/// <param name="parentKey">fid an welche der Punkt gebunden ist</param>
		private void WritePointCoord(IliAttribute attr, bool is3D, long parentKey)
		{
			// Uses the point preloaded for this attribute and fid. A missing point is logged
			// against the fid and nothing is written, even for optional attributes.
			var point = this.methodData.geometryList.GetPointGeometry(attr.IliName, parentKey);

			if (point == null)
			{
				this.logger.Error(parentKey, Resources.XTFExport_WritePointCoord_Error);
				return;
			}

			this.methodData.interlisWriter.WriteStartElement(attr.IliName);
			this.WriteCoordTag(point, is3D, attr);
			this.methodData.interlisWriter.WriteEndElement();
		}

		private void WriteArea(IliAttribute attr, bool is3D, long parentKey)
		{
		}

		/// <summary>
		/// Schreibt ein Surface Tag mit subPoly
		/// </summary>
		/// <param name="attr">Datenfeld wo der Punkt auslöst</param>
		/// <param name="is3D">sollen Z Werte geschrieben weden</param>
		/// <param name="parentKey">fid an welche der Punkt gebunden ist</param>
		private void WriteSurface(IliAttribute attr, bool is3D, long parentKey)
		{
			// Writes attribute, then SURFACE, then one BOUNDARY per ring, each holding a POLYLINE.
			// Without geometries only the optional check runs and no element is written.
			var geoms = this.methodData.geometryList.GetGeometryList(attr.IliName, parentKey);
			if (geoms.Count == 0)
			{
				this.functions["CheckIsOptional"].DynamicInvoke(attr);
				return;
			}

			this.methodData.interlisWriter.WriteStartElement(attr.IliName);
			this.methodData.interlisWriter.WriteStartElement("SURFACE");

			foreach (var geom in geoms)
			{
				// Each part of a MultiPolygon is written as its own polygon inside the same
				// SURFACE. Geometries that are neither kind are logged as a warning and left out.
				if (geom is MultiPolygon)
				{
					this.WriteSurfaceMultiPolygon(geom as MultiPolygon, is3D, attr);
				}
				else if (geom is Polygon)
				{
					this.WriteSurfacePolygon(geom as Polygon, is3D, attr);
				}
				else
				{
					this.logger.Warning(this.methodData.currentFid, Resources.XTFExport_WriteSurface_Warning_Wrong_Geom);
				}
			}

			this.methodData.interlisWriter.WriteEndElement(); //SURFACE
			this.methodData.interlisWriter.WriteEndElement();
		}

		private void WriteSurfaceMultiPolygon(MultiPolygon multiPolygon, bool is3D, IliAttribute attr)
		{
			foreach (var polygon in multiPolygon)
			{
				this.WriteSurfacePolygon(polygon, is3D, attr);
			}
		}

		private void WriteSurfacePolygon(Polygon polygon, bool is3D, IliAttribute attr)
		{
			// A polygon that is not closed is left out with a warning, so the SURFACE may end up
			// with fewer boundaries than the geometry has.
			if (!this.CheckIsPolygonClosed(polygon))
			{
				this.logger.Warning(this.methodData.currentFid, Resources.XTFExport_WriteSurfacePolygon_DasPolygonIstNichtGeschlossen);
				return;
			}

			//start OuterBoundaryPolyline
			this.methodData.interlisWriter.WriteStartElement("BOUNDARY");
			this.WriteSurface(polygon, is3D, attr);
			this.methodData.interlisWriter.WriteEndElement();
			//end OuterBoundaryPolyline

			//start innerBoundaryPolyline
			if (polygon.HolesCount > 0)
			{
				for (int i = 0; i < polygon.HolesCount; i++)
				{
					this.methodData.interlisWriter.WriteStartElement("BOUNDARY");

					this.WriteSurface(polygon.GetHoleAt(i), is3D, attr);

					this.methodData.interlisWriter.WriteEndElement();
				}
			}
			//end innerBoundaryPolyline
		}

		/// <summary>
		/// Writes one ring as a POLYLINE using the same arc handling as WritePolylineTag: a point
		/// flagged Arc is held as the mid point, and the next normal point closes it into an ARC.
		/// Two Arc points in a row log an error and end the ring early, though the POLYLINE element
		/// is still closed.
		/// </summary>
		private void WriteSurface(Polygon polygon, bool is3D, IliAttribute attr)
		{
			LinePoint midArcPoint = null;

			this.methodData.interlisWriter.WriteStartElement("POLYLINE");

			foreach (LinePoint point in polygon)
			{
				if (point.Interpretation.Equals(Interpretations.Arc))
				{
					if (midArcPoint != null)
					{
						this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorFoundDoubleArcMidPoints);
						break;
					}

					midArcPoint = point;
				}
				else
				{
					if (midArcPoint != null)
					{
						this.WriteArcTag(midArcPoint, point, 0.0, is3D, attr);
						midArcPoint = null;
					}
					else
					{
						this.WriteCoordTag(point, is3D, attr);
					}
				}
			}

			this.methodData.interlisWriter.WriteEndElement();
		}

		private bool CheckIsPolygonClosed(Polygon poly)
		{
			// When the polygon does not report itself closed, start and end are compared by X and
			// Y text in the current culture. (1, 2) against (1, 2.0000001) gives different text
			// and counts as open, and Z is not compared.
			if (poly.IsClosed) return true;

			var startPoint = poly.StartPoint;
			var endPoint = poly.EndPoint;

			var point1 = string.Format("{0}-{1}", startPoint.X.ToString(), startPoint.Y.ToString());
			var point2 = string.Format("{0}-{1}", endPoint.X.ToString(), endPoint.Y.ToString());

			if (!point1.Equals(point2)) return false;

			return true;
		}

		/// <summary>
		/// Schreibt ein PolyLine Tag mit subPoly
		/// </summary>
		/// <param name="attr">Datenfeld wo der Punkt auslöst</param>
		/// <param name="is3D">sollen Z Werte geschrieben weden</param>
		/// <param name="parentKey">fid an welche der Punkt gebunden ist</param>
		private void WritePolyline(IliAttribute attr, bool is3D, long parentKey)
		{
			// Writes the attribute element holding one POLYLINE per LineString. Other geometry
			// types are warned about and left out, and an empty list only runs the optional check.
			var geoms = this.methodData.geometryList.GetGeometryList(attr.IliName, parentKey);
			if (geoms.Count == 0)
			{
				this.functions["CheckIsOptional"].DynamicInvoke(attr);
				return;
			}

			this.methodData.interlisWriter.WriteStartElement(attr.IliName);

			// With GeomCommand "CONCAT" and more than one geometry, all lines are merged into one
			// POLYLINE. If merging fails, the attribute element is written without content.
			if (attr.GeomCommand.Equals("CONCAT") && geoms.Count > 1)
			{
				var geom = this.ConcatLines(geoms);
				if (geom != null) this.WritePolylineTag(geom as LineString, is3D, attr);
			}
			else
			{
				foreach (var geom in geoms)
				{
					if (geom is LineString)
					{
						this.WritePolylineTag(geom as LineString, is3D, attr);
					}
					else
					{
						this.logger.Warning(this.methodData.currentFid, Resources.ExportLogWarningWrongGeomInLineString);
					}
				}
			}

			this.methodData.interlisWriter.WriteEndElement();
		}

		/// <summary>
		/// Hängt alle Gemetrien aneinander mit Function CONCAT 
		/// </summary>
		/// <param name="geomList">Liste der Geometrien die konzentiert werden sollen</param>
		/// <returns>Konzentrierte Geometrie</returns>
		private Geometry ConcatLines(List<Geometry> geomList)
		{
			// The first LineString becomes the base line and all later ones are handed to
			// GetConcatenatedWith. Non-line geometries are warned about and ignored.
			var list = new List<Line2D>();
			Line2D first = null;
			bool isFirst = true;

			foreach (var geom in geomList)
			{
				if (geom is LineString)
				{
					var concatLine = geom as LineString;
					if (isFirst)
					{
						first = concatLine.ToLine2D();
						isFirst = false;
					}
					else
					{
						list.Add(concatLine.ToLine2D());
					}
				}
				else
				{
					this.logger.Warning(this.methodData.currentFid, Resources.ExportLogWarningWrongGeomInLineString);
				}
			}

			var concatenatedLine = first.GetConcatenatedWith(list, true);

			// A null result means the lines could not be joined. This is logged and null is
			// returned, so no POLYLINE is written.
			if (concatenatedLine == null)
			{
				this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorLinesNotCancatenated);
				return null;
			}

			try
			{
				// Building the geometry can throw. The failure is logged and null is returned
				// instead.
				return concatenatedLine.BuildGeometry();
			}
			catch
			{
				this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorUnknowInConcatLine);
				return null;
			}
		}

		private void WritePolylineTag(LineString lineString, bool is3D, IliAttribute attr)
		{
			LinePoint midArcPoint = null;
			
			this.methodData.interlisWriter.WriteStartElement("POLYLINE");

			// Example: points P1, M (flagged Arc), P2, P3 give COORD P1, then an ARC with end P2
			// and mid M, then COORD P3. A trailing Arc point with no following point is never
			// written.
			foreach (LinePoint point in lineString)
			{
				if (point.Interpretation.Equals(Interpretations.Arc))
				{
					if (midArcPoint != null)
					{
						this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorFoundDoubleArcMidPoints);
						break;
					}

					midArcPoint = point;
				}
				else
				{
					if (midArcPoint != null)
					{
						this.WriteArcTag(midArcPoint, point, 0.0, is3D, attr);
						midArcPoint = null;
					}
					else
					{
						this.WriteCoordTag(point, is3D, attr);
					}
				}
			}

			this.methodData.interlisWriter.WriteEndElement(); //POLYLINE
		}

		/// <summary>
		/// Schreibt in die Writer einen Numeric
		/// </summary>
		/// <param name="attr">Ili Attribut mit Pattern</param>
		/// <param name="value">Der zu schreibende Wert</param>
		private void WriteNumber(IliAttribute attr, object value)
		{
			// The value is turned into a double and formatted with IliPattern in the invariant
			// culture. With pattern "0.00", the value 3.14159 is written as "3.14".
			if (this.TryGetSpecificType<double>(value, out double doubleValue))
			{
				this.WriteElement(attr.IliName, doubleValue.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			}
			else
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorNumericConvert, attr.IliName));
			}
		}

		/// <summary>
		/// Schreibt in die Writer eine Winkel mit Umrechnung in DEGREES
		/// </summary>
		/// <param name="attr">Ili Attribut mit Pattern</param>
		/// <param name="value">Der zu schreibende Wert</param>
		private void WriteAngle(IliAttribute attr, object value)
		{
			// The stored angle is converted from the connection's angular unit into the unit of
			// the INTERLIS type. Any exception from the unit lookup or the conversion is logged,
			// and nothing is written.
			if (this.TryGetSpecificType<double>(value, out double angle))
			{
				var wert = angle;

				try
				{
					// The source unit comes from the connection, not from the attribute, so every
					// angle of the document is read in the same unit.
					var measuringUnit = this.xtfExportData.Connection.GetUnit(Autodesk.Map.IM.Data.UnitSupport.MeasuringUnitType.Angular);
					wert = this.ConvertAngle(attr, angle, measuringUnit);
				}
				catch
				{
					this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorNumericConvert, attr.IliName));
					return;
				}

				this.WriteElement(attr.IliName, wert.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			}
			else
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorNumericConvert, attr.IliName));
			}
		}

		private double ConvertAngle(IliAttribute attr, double angle, Autodesk.Map.IM.Data.UnitSupport.MeasuringUnit measuringUnit)
		{
			switch (attr.IliType)
			{
				case "DEGREES":
					// The source zero direction is π/2 for all three types. The target zero
					// direction is π/2 for DEGREES and GRADS and 0 for RADIANS.
					return Autodesk.Map.IM.Data.UnitSupport.Conversion.BetweenAzimuths(angle, measuringUnit, Math.PI/ 2.0, Autodesk.Map.IM.Data.UnitSupport.MeasuringUnit.DegreeDecimal, Math.PI / 2.0); 

				case "RADIANS":
					return Autodesk.Map.IM.Data.UnitSupport.Conversion.BetweenAzimuths(angle, measuringUnit, Math.PI / 2.0, Autodesk.Map.IM.Data.UnitSupport.MeasuringUnit.Radian, 0); 

				case "GRADS":
					return Autodesk.Map.IM.Data.UnitSupport.Conversion.BetweenAzimuths(angle, measuringUnit, Math.PI / 2.0, Autodesk.Map.IM.Data.UnitSupport.MeasuringUnit.DecimalGradian, Math.PI / 2.0); 

				default:
					// Only the three angle types reach this method from HandleAttribut. Any other
					// type throws, which WriteAngle catches and logs.
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Schreibt den Text und fügt ein OID Attribute aus value mit refERENCE
		/// </summary>
		/// <param name="attr">Ili Attribut mit Pattern</param>
		/// <param name="value">Der zu schreibende Wert</param>
		private void WriteRelation(IliAttribute attr, object value)
		{
			// "REF Target" splits into exactly two parts. "REF A B" gives three parts and is
			// logged as an invalid reference.
			string[] splits = attr.IliType.Split(' ');

			if (splits.Count() != 2)
			{
				this.logger.Error(string.Format(Resources.ExportLogDatatypeReferenceIsNotValid, attr.IliName));
				return;
			}

			if (!this.TryGetSpecificType<string>(value, out string typedValue))
			{
				this.logger.Error(this.methodData.currentFid, string.Format(Resources.ExportLogErrorGenConvertToString, attr.IliName));
				return;
			}

			// The register is told the referenced TID and the target class name, and the value is
			// written as the REF attribute of an empty element.
			this.tidRegister.CheckTidForReference(typedValue, splits[1]);
			this.WriteRefElement(attr.IliName, typedValue);
		}

		private void WriteArcTag(Point midPoint, Point endPoint, double radius, bool is3D, IliAttribute attr)
		{
			// ARC holds the end point (C1, C2, and C3 for 3D) followed by the mid point (A1, A2).
			// R is written only for a non-zero radius, and both callers here pass 0.0.
			this.methodData.interlisWriter.WriteStartElement("ARC");
			this.WriteArcEndpoint(attr, endPoint, is3D);
			this.WriteArcMidpoint(attr, midPoint, radius);
			this.methodData.interlisWriter.WriteEndElement();
		}

		private void WriteArcEndpoint(IliAttribute attr, Point point, bool is3D)
		{
			if (point == null)
			{
				this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorNotFoundPointForExport);
				return;
			}

			this.WriteCoordC1(point.X.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			this.WriteCoordC2(point.Y.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			if (is3D)
			{
				this.WriteCoordC3(point.Z.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// The mid point is written in X and Y only; no height is written for it, even in 3D.
		/// </summary>
		private void WriteArcMidpoint(IliAttribute attr, Point point, double radius)
		{
			if (point == null)
			{
				this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorNotFoundPointForExport);
				return;
			}

			this.WriteCoordA1(point.X.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			this.WriteCoordA2(point.Y.ToString(attr.IliPattern, CultureInfo.InvariantCulture));

			if (!radius.Equals(0.0)) this.WriteArcRadius(radius.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Write the A1 inside the Arc Tag
		/// </summary>
		/// <param name="value">The X Coord of the Geomentry</param>
		private void WriteCoordA1(string value)
		{
			this.WriteElement("A1", value);
		}

		/// <summary>
		/// Write the A2 inside the Arc Tag
		/// </summary>
		/// <param name="value">The Y Coord of the Geomentry</param>
		private void WriteCoordA2(string value)
		{
			this.WriteElement("A2", value);
		}

		/// <summary>
		/// Write the R inside the Arc Tag
		/// </summary>
		/// <param name="value">The radius of the Geomentry</param>
		private void WriteArcRadius(string value)
		{
			this.WriteElement("R", value);
		}

		/// <summary>
		/// Write the Coord_2 or Coord_3 Tag in TRANSFER with C1 C2 C3 subTags
		/// </summary>
		/// <param name="point">Die geometry, dessen Coord geschriben werden soll</param>
		/// <param name="is3D">Soll C3 in Tag vorhanden sein</param>
		/// <param name="attr">Die Attribute mit den information für den IliPattern</param>
		private void WriteCoordTag(Point point, bool is3D, IliAttribute attr)
		{
			// Writes COORD with C1 and C2, and C3 when 3D, each formatted with the attribute's
			// IliPattern in the invariant culture. A null point is logged and no COORD is written.
			if (point == null)
			{
				this.logger.Error(this.methodData.currentFid, Resources.ExportLogErrorNotFoundPointForExport);
				return;
			}

			this.methodData.interlisWriter.WriteStartElement("COORD");
			  this.WriteCoordC1(point.X.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			  this.WriteCoordC2(point.Y.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			  if (is3D)
			  {
				this.WriteCoordC3(point.Z.ToString(attr.IliPattern, CultureInfo.InvariantCulture));
			  }
			
			this.methodData.interlisWriter.WriteEndElement();
		}

		private void WriteCoordC1(string value)
		{
			this.WriteElement("C1", value);
		}

		private void WriteCoordC2(string value)
		{
			this.WriteElement("C2", value);
		}

		private void WriteCoordC3(string value)
		{
			this.WriteElement("C3", value);
		}

		/// <summary>
		/// Rufe ich auf um zu Pürfen ist das Attribut Optional. Ist es nicht optional wirt ein fehler erstellt 
		/// </summary>
		/// <param name="attr">das Attribut wo von IliType des attri betroffen ist</param>
		private void CheckIsOptionalAndLog(IliAttribute attr)
		{
			// Used for null values and missing geometries. Optional attributes pass silently, and
			// mandatory ones are logged with the current fid.
			if (!attr.Optional)
			{
				this.logger.ErrorNotOptional(this.methodData.currentFid, attr.IliName);
			}
		}

		/// <summary>
		/// Writes one element with text content. The XmlWriter escapes the value for XML.
		/// </summary>
		private void WriteElement(string tagName, string value)
		{
			this.methodData.interlisWriter.WriteStartElement(tagName);
			this.methodData.interlisWriter.WriteValue(value);
			this.methodData.interlisWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes an empty element whose only content is the REF attribute holding the referenced
		/// TID.
		/// </summary>
		private void WriteRefElement(string tagName, string refValue)
		{
			this.methodData.interlisWriter.WriteStartElement(tagName);
			this.methodData.interlisWriter.WriteAttributeString("REF", refValue);
			this.methodData.interlisWriter.WriteEndElement();
		}

		/// <summary>
		/// A null value throws. Values already of type T are returned directly, and others go
		/// through Convert.ChangeType with the invariant culture. Format and cast errors return
		/// false with the default value; for a double target, "abc" gives false. Other exceptions,
		/// such as overflow, are not caught here.
		/// </summary>
		private bool TryGetSpecificType<T>(object value, out T typedValue)
		{
			if (value == null) throw new ArgumentNullException(nameof(value));

			if (value is T) // Faster
			{
				typedValue = (T)value;
				return true;
			}
			else // Usualy slower
			{
				try
				{
					typedValue = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
					return true;
				}
				catch (FormatException)
				{
					typedValue = default(T);
					return false;
				}
				catch (InvalidCastException)
				{
					typedValue = default(T);
					return false;
				}
			}
		}
	}
}
