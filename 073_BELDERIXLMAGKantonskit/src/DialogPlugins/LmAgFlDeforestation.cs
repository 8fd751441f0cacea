/*
 * Adds a digitizing tool and a CSV export button to the deforestation dialog. In Map, the toolbar
 * tool starts a digitizing session in LMAG_FL_DEFOREST_AREA and tags each new polygon of that
 * class with the open record's FID through FID_DEFORESTATION. The export button is enabled only in
 * Update mode. It collects the areas linked to the record and follows the LM_IS_DEFOR_ESTATE rows
 * that reference each area to a property query. It then totals the area per property and clearing
 * type and writes a five-row cross table to a CSV file the user picks. Load must have found the
 * button before ModeChanged touches it, so a flag guards that handler.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API;
using BELDERIX.LM.AG.Kantonskit.Functions;
using BELDERIX.LM.AG.Kantonskit.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{

    /// <summary>                                                                       
    /// Dialog Plug-In class   
    /// <para>Dialog: Rodung Fläche</para>
    /// </summary>
    [DialogPlugIn("LM_AG_FL_DEFORESTATION", "0;BELDERIX.LM.AG.Kantonskit.DialogPlugins.LmAgFlDeforestation")]                                          
    public class LmAgFlDeforestation : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// logging
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Set once in the constructor from the running product; the digitize click handler returns
        /// at once when it is false.
        /// </summary>
        private bool isMapConnected = false;

        /// <summary>
        /// Digitalisieren Rodungsfläche
        /// </summary>
        private const string digiDeforestAreaIcon = "CompoundPolygon";
        /// <summary>
        /// Created with the plugin, but added to the toolbar and given its click handler only when
        /// OnInitToolBar runs in Map.
        /// </summary>
        private Autodesk.Map.IM.Forms.ToolBarButton digiDeforestArea = new Autodesk.Map.IM.Forms.ToolBarButton();

        /// <summary>
        /// Button Export Area
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnExportArea;
        /// <summary>
        /// Set by Load only when the form layout contains the export control; ModeChanged checks it
        /// so it never touches a null button.
        /// </summary>
        private bool btnExportAreaExists = false;
        /// <summary>
        /// Control name looked up on the dialog form; the form layout decides whether the export
        /// button exists at all.
        /// </summary>
        private const string btnExportAreaName = "$LMAGEXPORTAREA";

        /// <summary>
        /// LmAgFlDeforestation Plugin Constructor
        /// </summary>
        public LmAgFlDeforestation()
        {
            // The product is checked once here and cached in isMapConnected for the digitize click
            // handler.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                isMapConnected = true;
            }
            // Eventdelegaten zu Methoden für Ereignisbehandlung zuweisen             
            this.Load += new System.EventHandler(this.LmAgFlDeforestation_Load);
            this.ModeChanged += new System.EventHandler(this.LmAgFlDeforestation_ModeChanging);
        }

        /// <summary>
        /// Konstruiert die Digitalisiertools der Applikation
        /// </summary>
        /// <param name="sender">Eventauslöser</param>
        /// <param name="e">Ereignisargumente</param>
        public override void OnInitToolBar(object sender, Autodesk.Map.IM.Forms.Events.ToolBarEventArgs e)
        {
            // Outside Map neither the base toolbar nor the digitize button is set up.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                base.OnInitToolBar(sender, e);

                e.ToolBar.Buttons.Add(this.digiDeforestArea, LmAgFlDeforestation.digiDeforestAreaIcon,
                    "Rodungsfläche digitalisieren");
                // The click handler is attached here, so the button only reacts after this method
                // has run in Map.
                this.digiDeforestArea.Click += new System.EventHandler(this.DigiDeforestArea_Click);
            }
        }

        #region Handler

        private void LmAgFlDeforestation_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(this.GetType());
            if (this.CheckIsControlOnForm(btnExportAreaName))
            {
                // Caption, tooltip and click handler are assigned in code, so the button only
                // exports once Load has run.
                this.btnExportArea = this.Dialog.Controls.ApiItem(btnExportAreaName) as Autodesk.Map.IM.Forms.Button;
                this.btnExportArea.Text = "Kreuztabelle exportieren";
                this.btnExportArea.ToolTipText = "Kreuztabelle Flächen mit Grundstücken exportieren";
                this.btnExportArea.Click += new EventHandler(this.BtnExportArea_Click);
                this.btnExportAreaExists = true;
            }
        }

        private void LmAgFlDeforestation_ModeChanging(object sender, EventArgs e)
        {
            // Only Update mode enables export; every other mode, for example Search, disables it.
            // The flag check keeps forms without the control from failing here.
            if (base.Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Update)
            {
                if (btnExportAreaExists)
                {
                    this.btnExportArea.Enabled = true;
                }
            }
            else
            {
                if (btnExportAreaExists)
                {
                    this.btnExportArea.Enabled = false;
                }
            }
            
        }

        private void BtnExportArea_Click(object sender, EventArgs e)
        {
            // With no current record there is no FID to export for, so the click does nothing.
            if (!base.Dialog.Record.Available)
            {
                return;
            }

            CollectDataAndExport();
        }

        /// <summary>
        /// Toolbar Tool Digitized Rodungsfläche
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Eventargs</param>
        private void DigiDeforestArea_Click(object sender, EventArgs e)
        {
            // Digitizing needs the Map view; in other products the click is ignored.
            if (!this.isMapConnected)
            {
                return;
            }
            // Konstanten
            const string cFc = "LMAG_FL_DEFOREST_AREA";

            // Starte die Digitalisierung der Rodungsfläche für die aktuelle Rodung
            bool newProject = true;
            // Converted to long because InteractionDigitize unboxes args[2] with a direct (long)
            // cast, which throws for any other boxed type.
            long fid = Convert.ToInt64(this.Dialog.Record.Fid());
            // The order is class name, new-project flag, FID, and it must match how
            // InteractionDigitize reads args[0], args[1] and args[2].
            object[] args = new object[] { cFc, newProject, fid };
            // InteractionDigitize runs as the callback of this application interaction and
            // receives args through e.Data.
            this.Application.Interaction(this.InteractionDigitize, args);
        }

        /// <summary>
        ///  Digitisierung 
        /// </summary>
        /// <param name="sender">Eventsender</param>
        /// <param name="e">Eventargumente</param>
        private void InteractionDigitize(object sender, Autodesk.Map.IM.Forms.Events.InteractionEventArgs e)
        {
            // Lese die Übergabeparameter
            object[] args = e.Data as object[];
            string toFc = args[0].ToString();
            bool newProject = (bool)args[1];
            long fidDef = (long)args[2];

            // A zero FID is treated as no current deforestation; the user is told and digitizing
            // never starts.
            if (fidDef.Equals(0))
            {
                Application.MessageBox("Hopperla...\r\nKonnte die aktuelle Rodung nicht bestimmen.\r\nVorgang abgebrochen!", Resources.genModulName);
                return;
            }

            // Verknüpfe die graphische Objektklasse mit den Sachattributen
            Autodesk.Map.IM.Data.FeatureClass toFC = Document.Connection.FeatureClasses[toFc];

            // If the class lookup yields null, the run stops before DigitizeFeatures is called.
            if (toFC == null)
            {
                Application.MessageBox("Hopperla...\r\nZu digitalisierende Objektklasse ist ungültig!\r\nVorgang wurde abgebrochen!",Resources.genModulName);
                return;
            }

            // Ermögliche das Zeichnen in der Zielobjektklasse
            // - Geben Sie Zeichenanleitung mit
            // - Digitsation endet nicht nach einem Resultat, sondern mit Esc
            Autodesk.Map.IM.Data.FeatureList digiFeatureList = Document.Map.DigitizeFeatures(toFC, toFC.Type,
                string.Format("Bitte digitalisieren Sie ein {0}. Drücken Sie ESC für Abbruch.", toFC.Caption), null, !newProject);

            // wurde nichts digitalisiert, ist der Datensatz zu aktualisieren
            if (digiFeatureList.Count == 0)
            {
                // The record is refreshed even when nothing was drawn; no attribute is written in
                // that case.
                this.Dialog.Record.Refresh();
                Application.MessageBox("Kein Objekt digitalisiert",Resources.genModulName);
                return;
            }

            // Übernehme Attribut welches die Rodung identifiziert
            foreach (Autodesk.Map.IM.Data.Feature feat in digiFeatureList)
            {
                // Only features of the target class are tagged; any others in the list are left
                // unchanged.
                if (feat.FeatureClass.Equals(toFC))
                {
                    Autodesk.Map.IM.Data.Feature feature = feat;
                    // FID_DEFORESTATION links the new area to the open record;
                    // CollectDataAndExport later finds areas by this same column.
                    feature.Attributes["FID_DEFORESTATION"].Value = fidDef;
                    // UpdateFeature takes the feature by ref, and C# does not allow a foreach
                    // variable to be passed by ref, hence the local copy.
                    toFC.UpdateFeature(ref feature);
                }
            }
            
            // Reset Dialog 
            this.Dialog.Activate();
            // Returns to the dialog after the map interaction and reloads it so the new areas
            // show.
            this.Dialog.Refresh();
        }

        /// <summary>
        /// CSV of Deforestation Areas
        /// </summary>
        private void CollectDataAndExport()
        {
            // Every exception inside the export ends in a message box: read-only job errors show
            // their own text, anything else shows the generic message.
            try
            {
                Autodesk.Map.IM.Data.FeatureClass toFC = this.Dialog.FeatureClass;
                if (toFC == null)
                {
                    return;
                }
                // The record is read again by its FID so its FID can serve as the filter value for
                // the linked areas.
                Autodesk.Map.IM.Data.Feature def = toFC.GetFeature(this.Dialog.Record.Fid());
                if (def == null)
                {
                    return;
                }

                Autodesk.Map.IM.Data.FeatureClass fcFlAreaDef = this.Document.Connection.FeatureClasses["LMAG_FL_DEFOREST_AREA"];
                if (toFC == null)
                {
                    return;
                }

                // Areas are selected by FID_DEFORESTATION, the column InteractionDigitize fills;
                // with no areas the export stops without a message.
                Autodesk.Map.IM.Data.FeatureList flList = fcFlAreaDef.GetFeatures("FID_DEFORESTATION = " + def.FID.ToString());
                if (flList.Count == 0)
                {
                    return;
                }

                // Keyed by property FID, so each property becomes one column even when several
                // rows lead to it.
                Dictionary<long, DeforestationAreaInfo> dicDeforestAreaInfo = new Dictionary<long, DeforestationAreaInfo>();
                DeforestationAreaInfo sumInfo = new DeforestationAreaInfo(0, "Summe");

                foreach (Autodesk.Map.IM.Data.Feature feature in flList)
                {
                    // Areas with a clearing type below 1 are skipped entirely; the type is passed
                    // to AddArea with each area value.
                    int areaType = feature.Attributes["ID_CLEARINGTYPE"].ValueInt;
                    if (areaType >= 1)
                    {
                        // The lookup sits inside the loop, so it is repeated for each area with a
                        // clearing type; a null result ends the export without a message.
                        Autodesk.Map.IM.Data.FeatureClass property_def_to_est = this.Document.Connection.FeatureClasses["LM_IS_DEFOR_ESTATE"];
                        if (property_def_to_est == null)
                        {
                            return;
                        }

                        // Rows are matched by FID_PRIM against the area's FID; FID_SEC on each row
                        // then keys the property query.
                        Autodesk.Map.IM.Data.FeatureList plotList = property_def_to_est.GetFeatures("FID_PRIM = " + feature.FID.ToString());

                        // A single area without matching rows stops the whole export, even if
                        // earlier areas had rows.
                        if (plotList.Count == 0)
                        {
                            Application.MessageBox("Keine Verschnitte für diese Rodung gefunden", Resources.genModulName, MessageBoxIcon.Hand);
                            return;
                        }

                        foreach (Autodesk.Map.IM.Data.Feature featurePlot in plotList)
                        {
                            //check for overlapping
                            if (!featurePlot.Attributes["FID_SEC"].IsDBNull)
                            {
                                // GetDeforestationAreaInfo builds a fresh info per row and returns
                                // null when the query finds no property or fails; such rows are
                                // skipped.
                                DeforestationAreaInfo tmpDal = GetDeforestationAreaInfo(featurePlot.Attributes["FID_SEC"].ValueLong);
                                if (tmpDal != null)
                                {
                                    // AREA is read as a long and credited to this row's info under
                                    // the area's clearing type; the total is then fed from that
                                    // same info.
                                    long area = featurePlot.Attributes["AREA"].ValueLong;
                                    tmpDal.AddArea(areaType, area);
                                    sumInfo.AddArea(areaType, tmpDal.GetArea());

                                    // A property reached by several rows keeps its first info
                                    // object; later rows add their area into it under the fresh
                                    // object's AreaType.
                                    if (dicDeforestAreaInfo.ContainsKey(tmpDal.PropertyFid))
                                    {
                                        dicDeforestAreaInfo[tmpDal.PropertyFid].AddArea(tmpDal.AreaType, tmpDal.GetArea());
                                    }
                                    else
                                    {
                                        dicDeforestAreaInfo.Add(tmpDal.PropertyFid, tmpDal);
                                    }

                                }
                            }
                        }

                    }
                }

                // A file is only offered when at least one property was found.
                if (dicDeforestAreaInfo.Count > 0)
                {
                    // Sorting compares PROPERTY_NUMBER as text, so for example "12" comes before
                    // "7"; ToDictionary rebuilds the map from the sorted sequence.
                    dicDeforestAreaInfo = dicDeforestAreaInfo.OrderBy(kvp => kvp.Value.PropertyNumber).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                    // The sum entry is added after sorting, under key 0, so it is not sorted among
                    // the properties.
                    dicDeforestAreaInfo.Add(0, sumInfo);

                    // genrate CSV
                    string firstLineSerialized = "Grundstücksnummer";
                    // Each of these strings is one CSV row that starts with its label; the loop
                    // appends one value per dictionary entry, so two properties plus the sum give
                    // a label and three values per row.
                    string secondLineSerialized = "Rodungfläche";
                    string thirdLineSerialized = "Realersatz";
                    string fourthLineSerialized = "temp. Rodung mit Realersatz vor Ort";
                    string fifthLineSerialized = "Massnahmen Natur-/Landschaftschutz";
                    foreach (DeforestationAreaInfo tmpDAL in dicDeforestAreaInfo.Values)
                    {
                        // Columns line up across the five rows because each loop pass appends
                        // exactly one value to every row.
                        firstLineSerialized = this.AddCsvAttribut(firstLineSerialized, tmpDAL.PropertyNumber);
                        secondLineSerialized = this.AddCsvAttribut(secondLineSerialized, tmpDAL.AreaDef.ToString());
                        thirdLineSerialized = this.AddCsvAttribut(thirdLineSerialized, tmpDAL.AreaReal.ToString());
                        fourthLineSerialized = this.AddCsvAttribut(fourthLineSerialized, tmpDAL.AreaTemp.ToString());
                        fifthLineSerialized = this.AddCsvAttribut(fifthLineSerialized, tmpDAL.AreaNl.ToString());
                    }

                    //choose file
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = "Speicherort für Kreuztabelle wählen.";
                    saveFileDialog.Filter = "CSV-Datei (.csv)|*.csv";
                    saveFileDialog.DefaultExt = "csv";
                    // Cancelling the file dialog ends the export silently and writes nothing.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) 
                    {
                        // The false argument overwrites an existing file, and StreamWriter with
                        // Encoding.UTF8 writes a byte order mark first.
                        using (var streamWriter = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8))
                        {
                            streamWriter.WriteLine(firstLineSerialized);
                            streamWriter.WriteLine(secondLineSerialized);
                            streamWriter.WriteLine(thirdLineSerialized);
                            streamWriter.WriteLine(fourthLineSerialized);
                            streamWriter.WriteLine(fifthLineSerialized);
                            streamWriter.Close();
                        }
                        Application.MessageBox("Kreuztabelle wurde erfolgreich gespeichert.", Resources.genModulName, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Hand);
                return;
            }
            catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Hand);
                return;
            }
            catch
            {
                // Any other exception, such as a failed lookup or file error, is reduced to this
                // generic message without its details.
                Application.MessageBox("Problem beim Export aufgetretten...", Resources.genModulName, MessageBoxIcon.Hand);
                return;
            }
        }


        private string AddCsvAttribut(string text, string appender)
        {
            // Builds a CSV row by concatenation: AddCsvAttribut("Realersatz", "250") gives
            // "Realersatz,250".
            return text + "," + appender;
        }

        private DeforestationAreaInfo GetDeforestationAreaInfo(long fidTsur)
        {
            // The using block disposes the command, including on the early return from inside the
            // read loop.
            using (Autodesk.Map.IM.Data.Provider.Command command = this.Document.Connection.CreateCommand())
            {
                // The FID is bound as an Integer parameter named fidTsur, which the statement
                // refers to as :fidTsur.
                var fidTsurParameter = new Autodesk.Map.IM.Data.Provider.DataParameter("fidTsur", Autodesk.Map.IM.Data.Provider.DbDataType.Integer, fidTsur, ParameterDirection.Input);

                command.Parameters.Add(fidTsurParameter);
                // Joins LM_REAL_ESTATE_TSUR through LM_REAL_ESTATE_TCEN and LM_OW_REAL_ESTATE to
                // LM_OW_PROPERTY and selects that property's FID and PROPERTY_NUMBER for the given
                // FID.
                command.CommandText = @"select prop.FID, prop.PROPERTY_NUMBER  from 
                     LM_REAL_ESTATE_TSUR tsur 
                     JOIN LM_REAL_ESTATE_TCEN tcen on tcen.FID_TSUR = tsur.FID
                     JOIN LM_OW_REAL_ESTATE esta on esta.FID = tcen.FID_CENTROID
                     JOIN LM_OW_PROPERTY prop on prop.FID = esta.FID_OW_PROPERTY
                    where
                     tsur.FID = :fidTsur";

                try
                {
                    using (Autodesk.Map.IM.Data.Provider.DataReader reader = command.ExecuteReader())
                    {
                        // Only the first row with a non-null number is used; any further rows are
                        // ignored.
                        while (reader.Read())
                        {
                            string propertyNumber = reader.GetString(1);
                            long fidProp = reader.GetInt64(0);
                            if (propertyNumber != null)
                            {
                                return new DeforestationAreaInfo(fidProp, propertyNumber);
                            }
                        }
                    }
                }
                catch
                {
                    // Any query or read failure is swallowed and treated like no match, so the
                    // caller skips the row.
                    return null;
                }
            }
            // Reached when no row carried a property number.
            return null;
        }

        private bool CheckIsControlOnForm(string controlName)
        {
            // True when the form layout contains the named control; used to decide whether the
            // optional export button exists.
            if (!this.Dialog.Controls.Contains(controlName))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
