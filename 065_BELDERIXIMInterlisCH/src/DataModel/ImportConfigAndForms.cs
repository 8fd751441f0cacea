using System;
using System.IO;
using System.Windows.Forms;
using BELDERIX.IM.InterlisCH.Properties;
using BELDERIX.IM.InterlisCH.HelperForms;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.InterlisCH.DataModel
{
    internal static class ImportConfigAndForms
    {
        #region Set Version

        /// <summary>
        /// Runs during the model update: it asks for the reference frame, stores the matching
        /// ili/tbm model files, imports the default forms and can optionally lock every form
        /// control.
        /// </summary>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Definition of defined model version 
            Boolean iliModelImport;
            // Definition of the ili-file name
            string iliFile;
            // Definition of the tbm-file name
            string tbmFile;
            // Definition ili resource directory in DLL
            string iliResource = "BELDERIX.IM.InterlisCH.ResourceILIimport.";


            iliModelImport = false;
            iliFile = "";
            tbmFile = "";

            SelectImportOptionsController impOptCtrl;
            SelectImportOptions frmImportOptions;

            impOptCtrl = new SelectImportOptionsController();
            frmImportOptions = new SelectImportOptions(impOptCtrl);

            // The whole import depends on OK; any other dialog result only posts an info message.
            if (frmImportOptions.ShowDialog() == DialogResult.OK)
            {
                if (impOptCtrl.ILImodelType == ILImodelType.iliLV03)
                {
                    iliFile = "DM.01-AV-CH_24d.ili";
                    tbmFile = "DM.01-AV-CH_24d.tbm";
                    iliModelImport = true;
                }
                else if (impOptCtrl.ILImodelType == ILImodelType.iliLV95)
                {
                    iliFile = "DM.01-AV-CH_LV95_24d.ili";
                    tbmFile = "DM.01-AV-CH_LV95_24d.tbm";
                    iliModelImport = true;
                }

                // iliModelImport stays false when the type is none, which skips the version rows
                // and the model file storage.
                if (iliModelImport)
                {
                    // Update the data model version in the datamodelcode table
                    string sSqlUpdateDMC;
                    string sSqlUpdateV;

                    // The new id is max(id)+1, or 1 for an empty table; e.g. a highest id of 4
                    // gives 5.
                    sSqlUpdateDMC = "insert into tb_datamodelcode (id, data_model_code) select nvl(max(id) + 1, 1), '2.17.1' from tb_datamodelcode";
                    var commDMC = new Command(sSqlUpdateDMC, (Connection)updateHelper.TBConnection);
                    commDMC.ExecuteNonQuery();

                    // The new id is max(id)+1 of tb_version itself, or 1 for an empty table.
                    sSqlUpdateV = "insert into tb_version (id, data_model_code, version_number, version_date) select nvl(max(id) + 1, 1), '2.17.1', '2.00.00', SYSDATE  from tb_version";
                    var commV = new Command(sSqlUpdateV, (Connection)updateHelper.TBConnection);
                    commV.ExecuteNonQuery();

                    // Import the definition ili and tbm
                    Boolean useProgressMessages = true;
                    String sr_I;
                    String sr_T;

                    // A failure anywhere in this block stops the later steps in it, and the catch
                    // does not rethrow, so the update carries on.
                    try
                    {
                        // Read ili resource file
                        var myFile_I = new StreamReader(GetResourceStream(iliResource + iliFile));
                        sr_I = myFile_I.ReadToEnd();
                        myFile_I.Close();
                        // Read tbm resource file
                        var myFile_T = new StreamReader(GetResourceStream(iliResource + tbmFile));
                        sr_T = myFile_T.ReadToEnd();
                        myFile_T.Close();
                        // Write ili file
                        BELDERIX.IM.CH.InterlisImport.Structure.TableFileStorageStream.WriteFile(updateHelper.TBConnection, iliFile, BELDERIX.IM.CH.InterlisImport.Structure.FileType.InterlisStructure, sr_I, useProgressMessages);
                        // Write tbm file
                        BELDERIX.IM.CH.InterlisImport.Structure.TableFileStorageStream.WriteFile(updateHelper.TBConnection, tbmFile, BELDERIX.IM.CH.InterlisImport.Structure.FileType.TopobaseMapping, sr_T, useProgressMessages);
                    }
                    catch
                    {
                       updateHelper.SendUpdateInfoMessage(Resources.insertILI_TBM_failed_message);
                    }
                }


                // The forms step runs whether or not a model type was chosen.
                if (impOptCtrl.FormsImport)
                {
                    // By overriding the SetVersion method the predefined forms should be written in the AM/DB
                  
                    // Defintion Form input files
                    string formFile = "Forms.xml";
                    // Definition forms resource directory in DLL
                    string formResource = "BELDERIX.IM.InterlisCH.ResourceForms.";

                    try
                    {
                        // Read forms resource file
                        var myFile_F = new StreamReader(GetResourceStream(formResource + formFile));
                        string str_F = myFile_F.ReadToEnd();
                        myFile_F.Close();
                        // Get temp directory
                        string homepath = System.IO.Path.GetTempPath();

                        // Write forms file to the temp directory
                        var myFile_Fns = new StreamWriter(homepath + "FormsAVCHILI.xml");
                        myFile_Fns.Write(str_F);
                        myFile_Fns.Close();

                        //Read forms attributes 
                        Autodesk.Map.IM.Forms.Extensions.ImportDialogDefinition(updateHelper, homepath, "FormsAVCHILI.xml", false);

                        // Delete the forms file from the temp directory
                        File.Delete(homepath + "FormsAVCHILI.xml");

                    }
                    catch 
                    {
                        updateHelper.SendUpdateInfoMessage(Resources.insertILI_Forms_failed_message);
                    }
                    
                    try
                    {
                        // Lock all Form fields if specified with the initial forms import
                        if(impOptCtrl.FormsSetLocked)
                        {
                            // With no WHERE clause, every row in TB_GN_CONTROL is locked,
                            // including controls that did not come from this import.
                            string sqlFormCtrSet = "update TB_GN_CONTROL set ISLOCKED = 1";
                            var commFormCtrSet = new Command(sqlFormCtrSet, (Connection)updateHelper.TBConnection);
                            commFormCtrSet.ExecuteNonQuery();
                        }
                    }
                    catch
                    {
                        updateHelper.SendUpdateInfoMessage(Resources.insertILI_Forms_LockedFail_message);
                    }
                }
            }
            else
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, "HINWEIS: Keine Interlis-Definition und Formulare in die Datenbank importiert.");
            }
        }


        /// <summary>
        /// Returns stream to an embedded resource file
        /// </summary>
        /// <param name="embeddedFileName">File name of the resource file</param>
        /// <returns>Stream to resource file</returns>
        public static Stream GetResourceStream(string embeddedFileName)
        {
            // Resource names take the form default namespace, folder and file name joined with
            // dots, and their case must match exactly.
            return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedFileName);
        }
        #endregion
    }
}
