namespace BELDERIX.IM.CH.AcadUtil
{
    using System;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;

    using Autodesk.Gis.Map;
    using Autodesk.Gis.Map.ObjectData;
    using Autodesk.Gis.Map.Constants;


    public static class AcODTable
	{
		/// <summary>
		/// Fügt eine Objekttabelle (OD-Tabelle) im aktiven Dokument an.
		/// </summary>
		/// <param name="odTableName">Tabellenname.</param>
		/// <param name="definitions">Felddefinition.</param>
		/// <returns>Statusflag.</returns>
		public static bool AddTable(string odTableName, FieldDefinitions definitions) 
		{
			using (Transaction tr = Ac.TM().StartTransaction())
			{
				try
				{
                    // eine bestehende OD-Tabelle wird nicht ueberschrieben,
                    // sondern bleibt unveraendert erhalten
					Tables myTab = HostMapApplicationServices.Application.ActiveProject.ODTables;
					// An existing table with this name is left as it is, even when the given field
					// definitions are different.
					if (myTab.GetTableNames().Contains(odTableName))
					{
						return false;
					}

					myTab.Add(odTableName, definitions, String.Empty, false);
					tr.Commit();
					return true;
				}
				catch 
				{ 
					tr.Abort();
					// Any exception is swallowed here, so false can mean either that the table
					// already exists or that the add failed.
					return false; 
				}
			}
		}

		/// <summary>
		/// Schreibt einen angegebenen Attributwert in die Datenbanktabelle eines
		/// angegebenen Objekts
		/// </summary>
		/// <param name="odTableName">Name der Objekttabelle</param>
		/// <param name="objectID">ObjectID des Objekts</param>
		/// <param name="columnName">Name des Datenbankfeldes</param>
		/// <param name="value">Attributwert</param>
		/// <returns>True, wenn ohne Fehler, sonst False</returns>
		public static bool AddOrUpdateOD(string odTableName, ObjectId objectID, string columnName, string value)
		{
			using (Transaction tr = Ac.TM().StartTransaction())
			{
				try
				{
					// An unknown table name throws an exception, and the catch block turns it into
					// false.
					Table table = HostMapApplicationServices.Application.ActiveProject.ODTables[odTableName];

					Document doc = Ac.Doc();
					int iRecCount = 0;

					using (doc.LockDocument())
					{
						using (Records records = table.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.ForWrite, false))
						{
							iRecCount = records.Count;
						}

						// An empty record is created first, with the table's default values, so
						// that there is always a record to update.
						if (iRecCount == 0)
						{
							Record record = Record.Create();
							table.InitRecord(record);
							table.AddRecord(record, objectID);
						}

						// The records are fetched again so that the newly added record is
						// included.
						using (Records records = table.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.ForWrite, false))
						{
							if (records.Count == 0)
							{
								records.Dispose();
								return false;
							}
							// Every record of this table attached to the object gets the value. If
							// no field has the given name, nothing changes and true is still
							// returned.
							foreach (Record record in records)
							{
								for (int i = 0; i < record.Count; i++)
								{
									if (table.FieldDefinitions[i].Name.CompareTo(columnName) == 0)
									{
										record[i].Assign(value);
										records.UpdateRecord(record);
										break;
									}
								}
							}
						}
						tr.Commit();
					}
					return true;
				}
				catch
				{
					tr.Abort();
					return false;
				}
			}
		}

		/// <summary>
		/// Die Objekttabelle dieses Namens im aktiven Dokument, oder null.
		/// </summary>
		/// <param name="odTableName">Tabellenname.</param>
		/// <returns>Die Tabelle oder null.</returns>
		public static Table GetODTable(string odTableName)
		{
			Tables tables = HostMapApplicationServices.Application.ActiveProject.ODTables;
			return tables.GetTableNames().Contains(odTableName) ? tables[odTableName] : null;
		}

		/// <summary>
		/// Schreibt die angegebenen Attributwerte (Feldname, Wert) in den Datensatz der Tabelle am
		/// angegebenen Objekt; ein fehlender Datensatz wird angelegt.
		/// </summary>
		/// <param name="table">Objekttabelle</param>
		/// <param name="objectID">ObjectID des Objekts</param>
		/// <param name="values">Werte nach Feldname</param>
		/// <returns>True, wenn ohne Fehler, sonst False</returns>
		public static bool AddOrUpdateOD(Table table, ObjectId objectID, System.Collections.Generic.Dictionary<string, object> values)
		{
			using (Transaction tr = Ac.TM().StartTransaction())
			{
				try
				{
					using (Ac.Doc().LockDocument())
					{
						using (Records records = table.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.ForWrite, false))
						{
							if (records.Count == 0)
							{
								Record record = Record.Create();
								table.InitRecord(record);
								table.AddRecord(record, objectID);
							}
						}

						using (Records records = table.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.ForWrite, false))
						{
							foreach (Record record in records)
							{
								for (int i = 0; i < record.Count; i++)
								{
									if (values.TryGetValue(table.FieldDefinitions[i].Name, out object value))
									{
										record[i].Assign(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
									}
								}
								records.UpdateRecord(record);
							}
						}
						tr.Commit();
					}
					return true;
				}
				catch
				{
					tr.Abort();
					return false;
				}
			}
		}
	}
}
