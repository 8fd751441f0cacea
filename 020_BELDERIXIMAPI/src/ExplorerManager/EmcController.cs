/*
 * Imports explorer profiles, which are tree groups of the connection's TreeExplorer, from an XML
 * file into the current document. The constructor takes the connection's document and snapshots
 * the existing group names and IDs. ReadEmc then loads a file through EmcXmlController, whose
 * profile names feed ImportEmc. Status is reported through IsInit and EmcControllerMsg. ImportEmc
 * decides per profile, from the import type and the snapshot, whether to skip it, replace it or
 * create it.
 */
using Autodesk.Map.IM.Data.Explorer;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BELDERIX.IM.API.ExplorerManager
{
    public class EmcController
    {
        private log4net.ILog logger; // logger
        private Document doc;
        /// <summary>
        /// Maps group name to ID. It is filled once in the constructor and never refreshed after
        /// imports.
        /// </summary>
        private SortedDictionary<string, long> expManInDb = new SortedDictionary<string, long>();
        private EmcXmlController emcXmlController = new EmcXmlController();
        private bool isInit;
        private string emcControllerMsg = "";

        public bool IsInit
        {
            get => isInit;
        }
        public string EmcControllerMsg
        {
            get => emcControllerMsg;
        }

        public EmcController(Autodesk.Map.IM.Data.TBConnection TBConnection)
        {
            logger = log4net.LogManager.GetLogger(GetType());
            doc = TBConnection.GetDocument();
            if (doc != null)
            {
                isInit = true;
                ReadAllProfilesInDb();
            }
            else
            {
                isInit = false;
                emcControllerMsg = Resources.norlavan00001msg;
            }
        }

        public void ReadEmc(string pathToFile)
        {
            // A missing file sets IsInit to false with a file-not-found message. A malformed file
            // makes XmlDocument.Load throw, and that is not caught here.
            if (File.Exists(pathToFile))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(pathToFile);

                // IsInit reflects only the latest step, so a successful read sets it true whatever
                // the constructor had set.
                if (emcXmlController.ReadEmcXML(xDoc))
                {
                    isInit = true;
                }
                else
                {
                    isInit = false;
                    emcControllerMsg = emcXmlController.EmcXmlControllerMsg;
                }
            }
            else
            {
                isInit = false;
                emcControllerMsg = Resources.EmcErrorMsgFileNotFound;
            }

        }

        public bool ImportEmc(EmcEnum.ImportType impType)
        {
            // Uses the names from the last ReadEmc. Without one, the array is empty and the call
            // returns false.
            return ImportEmc(GetProfilesNameArray(), impType);
        }

        public bool ImportEmc(string[] profiles, EmcEnum.ImportType impType )
        {
            // A local copy is needed because CreateNewExplorer takes the connection by ref.
            var tbConnection = doc.Connection;

            if (profiles.Length != 0)
            {
                foreach (var p in profiles)
                {
                    // Existence is checked against the constructor's snapshot. MANDT,
                    // TransactionBlock, Complete and any other type not named here fall to the
                    // last branch, so every profile of the file is created.
                    if (impType == EmcEnum.ImportType.OverrideExists && CheckIsProfileExists(p))
                    {
                        //First delete exists TreeGroup
                        doc.Connection.TreeExplorer.Groups.Remove(GetExistsTreeGroup(p));
                        // Meta tables are reloaded after the removal and before a new TreeExplorer
                        // is built.
                        doc.Connection.LoadMetaTables(false);
                        var treeNodeTypes = doc.Connection.TreeExplorer.NodeTypes;
                        var treeExp = new TreeExplorer(doc.Connection, doc.Connection.TBSysConnection.SelectedUser);

                        emcXmlController.CreateNewExplorer(ref tbConnection, p, ref treeExp, treeNodeTypes);

                    }
                    else if (impType == EmcEnum.ImportType.CreateOnlyNew && CheckIsProfileExists(p))
                    {
                        //nothing to do!!!!!!!! => Only create new if profile not exists
                    }
                    else
                    {
                        var treeNodeTypes = doc.Connection.TreeExplorer.NodeTypes;
                        var treeExp = new TreeExplorer(doc.Connection, doc.Connection.TBSysConnection.SelectedUser);
                        emcXmlController.CreateNewExplorer(ref tbConnection, p, ref treeExp, treeNodeTypes);
                    }

                    logger.Info(string.Format(Resources.EmcLoggerInfoProfilImportetOrUpdated, p, doc.Name));
                }
                // Returns true once the list is non-empty. The return value of CreateNewExplorer
                // is not consulted.
                return true;
            }
            else
            {
                logger.Info(Resources.EmcLoggerInfoMsgNoProfilFound);
                return false;
            }

        }

        private void ReadAllProfilesInDb()
        {
            foreach (var item in doc.Connection.TreeExplorer.Groups)
            {
                // Add throws if two groups share a name.
                expManInDb.Add(item.Name, item.ID);
            }
        }

        private TreeGroup GetExistsTreeGroup(string name)
        {
            foreach (var item in doc.Connection.TreeExplorer.Groups)
            {
                if (item.Name.Equals(name))
                {
                    return item;
                }

            }
            // Returns null when no group has the name.
            return default;
        }

        private bool CheckIsProfileExists(string name)
        {
            long id = 0;
            if (expManInDb.TryGetValue(name, out id))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string[] GetProfilesNameArray()
        {
            return emcXmlController.ProfilesInXml.ToArray();
        }

    }
}
