/*
 * Parses an explorer profile XML file and rebuilds a chosen profile as a new tree group in a
 * TreeExplorer. ReadEmcXML must succeed first: it checks the root Version attribute, keeps the
 * Profile nodes and collects their names. CreateNewExplorer later walks those stored nodes. For
 * each group definition, it creates the items belonging to it, remapping their keys by name to IDs
 * of the target connection, and then writes node types through a direct SQL update. Captions fall
 * back from the database to the XML to "-".
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Explorer;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace BELDERIX.IM.API.ExplorerManager
{
    internal class EmcXmlController
    {
        private string xmlVersionMsg = ""; // inited in ReadEmcXML() methode 
        private string emcXmlControllerMsg  = ""; // inited in ReadEmcXML() methode 

        /// <summary>
        /// This list stays null until ReadEmcXML passes the version check, so CreateNewExplorer
        /// needs a prior successful read.
        /// </summary>
        private XmlNodeList xmlProNodeList; // inited in ReadEmcXML() methode 

        /// <summary>
        /// Names are appended on every successful read and never cleared, so reading a second file
        /// adds its names to those of the first.
        /// </summary>
        private List<string> profilesInXml = new List<string>(); // inited in ReadProfilesNameFromXmlNodes() methode

        public string EmcXmlControllerMsg
        {
            get => emcXmlControllerMsg;
        }
        public List<string> ProfilesInXml
        {
            get => profilesInXml;
        }

        internal bool ReadEmcXML(XmlDocument xDoc)
        {
            if (CheckXmlVersion(ref xDoc))
            {
                try
                {
                    // GetElementsByTagName matches Profile elements at any depth, not only direct
                    // children of the root.
                    xmlProNodeList = xDoc.GetElementsByTagName("Profile");
                    if (xmlProNodeList.Count > 0)
                    {
                        // A Profile without a Name child throws inside this call and is reported
                        // by the catch as not readable. Names added before that node stay in the
                        // list.
                        ReadProfilesNameFromXmlNodes();
                        return true;
                    }
                    else
                    {
                        emcXmlControllerMsg = Resources.EmcErrorMsgNoProfilFound;
                        return false;
                    }
                }
                catch
                {
                    emcXmlControllerMsg = Resources.EmcErrorMsgFileNotReadable;
                    return false;
                }

            }
            else
            {
                emcXmlControllerMsg = xmlVersionMsg;
                return false;
            }
         }

        private bool CheckXmlVersion(ref XmlDocument xDoc)
        {
            try
            {
                // A missing ExplorerProfileConfigFile element or Version attribute throws and
                // lands in the catch. The version comparison is exact and case-sensitive.
                if (!xDoc.GetElementsByTagName("ExplorerProfileConfigFile")[0].Attributes["Version"].Value.ToString().Equals(Resources.EmcXMLFileVersion))
                {
                    xmlVersionMsg = Resources.EmcErrorMsgWrongVersion;
                    return false;
                }
                else
                {
                    xmlVersionMsg = Resources.EmcFileHasCorrectVersion;
                    return true;
                }
            }
            catch
            {
                xmlVersionMsg = Resources.EmcErrorMsgFileNotReadable;
                return false;
            }
        }

        private void ReadProfilesNameFromXmlNodes()
        {
            foreach (XmlNode node in xmlProNodeList)
            {
                profilesInXml.Add(node["Name"].InnerText.ToString());
            }

        }

        internal bool CreateNewExplorer(ref TBConnection tbConnection, string profileName, ref TreeExplorer treeExp, TreeNodeTypes treeNodeTypes)
        {
            // The loop does not stop at the first match, so when several profiles share a name the
            // last one is used.
            XmlNode? xmlToCreate = null;
            // Find XmlNode to create un init
            foreach (XmlNode node in xmlProNodeList)
            {
                if (node["Name"].InnerText.ToString().Equals(profileName))
                {
                    xmlToCreate = node;
                }
            }
            if(xmlToCreate == null)
            {
                emcXmlControllerMsg = string.Format(Resources.EmcProfilNotFound_msg, profileName);
                return false;
            }

            string expName = xmlToCreate["Name"].InnerText.ToString();

            // create new explorer
            TreeGroup expGrp = new TreeGroup(treeExp, expName);
            treeExp.Groups.Add(expGrp);

            // fill new explorer with TreeGroupDefs
            foreach (XmlNode tgdNode in xmlToCreate["TreeGroupDefs"].ChildNodes)
            {
                // Each child of TreeGroupDefs becomes one TreeGroupDef under the new group. ID,
                // DefID and Prio must be present, and DefID and Prio must be numeric or long.Parse
                // and int.Parse throw.
                string oldExpGrpDedID = tgdNode["ID"].InnerText;
                long defId = long.Parse(tgdNode["DefID"].InnerText);
                int prio = int.Parse(tgdNode["Prio"].InnerText);
                // create and add TreeGroupDef object
                TreeGroupDef treeGrpDef = new TreeGroupDef(treeExp, expGrp.ID, defId, prio);
                treeExp.GroupDefs.Add(treeGrpDef);
                // All TreeItems of the profile are scanned again for each group def. The
                // dictionary is new per def, so node types are written def by def.
                XmlElement xmlTreeItems = xmlToCreate["TreeItems"];
                Dictionary<string, string> expInitNodeTypes = new Dictionary<string, string>();

                foreach (XmlNode tinNode in xmlTreeItems.ChildNodes)
                {
                    // The GroupDefID must match the old ID exactly.
                    if(tinNode["GroupDefID"].InnerText.Equals(oldExpGrpDedID))
                    {
                        string itemName = string.Empty;
                        string itemCpation = string.Empty;
                        // LabelDefinition items always get the name LabelDefinition. The other
                        // known types look up their caption by Name, and unknown types take name
                        // and caption from the XML as they are.
                        if (tinNode["ItemType"].InnerText.Equals("LabelDefinition"))
                        {
                            itemName = "LabelDefinition";
                            itemCpation = GetLabelDefIdCaption(tbConnection ,tinNode["Key"].InnerText, tinNode["Caption"].InnerText);
                        }
                        else if (tinNode["ItemType"].InnerText.Equals("Domain"))
                        {
                            itemName = tinNode["Name"].InnerText;
                            itemCpation = GetDomainClassCaption(tbConnection, itemName, tinNode["Caption"].InnerText);
                        }
                        else if (tinNode["ItemType"].InnerText.Equals("FeatureClass"))
                        {
                            itemName = tinNode["Name"].InnerText;
                            itemCpation = GetFeatureClassCaption(tbConnection, itemName, tinNode["Caption"].InnerText);
                        }
                        else if (tinNode["ItemType"].InnerText.Equals("Topic"))
                        {
                            itemName = tinNode["Name"].InnerText ;
                            itemCpation = GetTopicCaption(tbConnection, itemName, tinNode["Caption"].InnerText);
                        }
                        else
                        {
                            itemName = tinNode["Name"].InnerText;
                            itemCpation = tinNode["Caption"].InnerText;
                        }

                        // get new key by fcName, domName or topicName
                        if (!itemName.Equals(string.Empty) && itemName.Length >= 1)
                        {
                            long newKey = 0;

                            // When GetNewKey returns false, the item is dropped and no node types
                            // are recorded for it.
                            if (GetNewKey(ref tbConnection, long.Parse(tinNode["Key"].InnerText), tinNode["ItemType"].InnerText, itemName, out newKey))
                            {
                                // create TreeItem object
                                TreeItem treeItem = new TreeItem(treeExp, newKey);
                                treeItem.Name = itemName;
                                treeItem.Caption = itemCpation;
                                treeItem.CategoryID = long.Parse(tinNode["CategoryID"].InnerText);
                                // The item points at the new group def, not at the ID stored in
                                // the XML. CategoryID and StatementID are copied unchanged.
                                treeItem.GroupDefID = treeGrpDef.ID;
                                treeItem.StatementID = long.Parse(tinNode["StatementID"].InnerText);

                                // Node type names are mapped to IDs of treeNodeTypes and joined
                                // with a trailing bar: names A and B with IDs 3 and 7 give 3|7|.
                                // Names without a match are dropped.
                                string nodeTypes = string.Empty;
                                foreach (var node in tinNode["NodeTypes"].ChildNodes)
                                {
                                    string nodeTypeName = ((XmlNode)node).InnerText;
                                    foreach (var nt in treeNodeTypes)
                                    {
                                        if (nt.Name.Equals(nodeTypeName))
                                        {
                                            nodeTypes += nt.ID + "|";
                                        }
                                    }
                                }
                                treeGrpDef.Items.Add(treeItem);
                                if (nodeTypes != string.Empty)
                                {
                                    // The key has the form Key-Name, for example 208-ROAD. A
                                    // second item with the same key and name in one group def
                                    // makes Add throw.
                                    expInitNodeTypes.Add(treeItem.Key + "-"+ treeItem.Name, nodeTypes);
                                }
                            }
                        }
                    }
                }
                // Work arround because NODETYPE is ReadOnly !!!
                foreach (var ent in expInitNodeTypes)
                {
                    // Only rows of this group def whose NODETYPES is still null are updated. The row is
                    // matched by KEY || '-' || NAME, which is the same key format built above.
                    var command = new Command("UPDATE TB_EXPLORER_ITEM set NODETYPES = '" + SqlHelper.EscapeSingleQuotes(ent.Value) + "'  WHERE NODETYPES is NULL and GROUPDEF_ID = :groupDefId and KEY || '-' || NAME = '" + SqlHelper.EscapeSingleQuotes(ent.Key) + "'", treeExp.Connection);
                    // The group def ID is bound as a parameter, while the node type list and the
                    // key are inlined after quote escaping.
                    command.Parameters.Add(new DataParameter("groupDefId", DbDataType.Int64, treeGrpDef.ID, System.Data.ParameterDirection.Input));
                    command.ExecuteNonQuery();
                }

            }

            // Returns true once the profile was found, even if items were dropped along the way.
            return true;
        }

        private string GetDomainClassCaption(TBConnection tbConnection, string domainName, string xmlCaption)
        {
            // The database caption wins when the domain exists, then the XML caption, then "-".
            if (tbConnection.Domains.Contains(domainName))
            {
                return tbConnection.Domains[domainName].Caption;
            }
            else if (!string.IsNullOrEmpty(xmlCaption))
            {
                return xmlCaption;
            }
            else
            {
                return "-";
            }
        }

        private string GetFeatureClassCaption(TBConnection tbConnection, string featurClassName, string xmlCaption)
        {
            FeatureClass fc;

            // The order is the same as for domains: database caption, then XML caption, then "-".
            if (tbConnection.FeatureClasses.TryGet(featurClassName, out fc))
            {
                return fc.Caption;
            }
            else if (!string.IsNullOrEmpty(xmlCaption))
            {
                return xmlCaption;
            }
            else
            {
                return "-";
            }
        }

        private string GetTopicCaption(TBConnection tbConnection, string topicName, string xmlCaption)
        {
            // Topics use the same fallback order.
            if (tbConnection.Topics.Contains(topicName))
            {
                return tbConnection.Topics[topicName].Caption;
            }
            else if (!string.IsNullOrEmpty(xmlCaption))
            {
                return xmlCaption;
            }
            else
            {
                return "-";
            }
        }

        private string GetLabelDefIdCaption(TBConnection tbConnection, string key, string xmlCaption)
        {
            // The order is the reverse of the other helpers: the XML caption, or "-", is the
            // default, and the label def's Name replaces it when the key parses and exists. For
            // key "abc" parsing fails and the XML caption is kept.
            string caption = "-";
            if (!string.IsNullOrEmpty(xmlCaption))
            {
                caption = xmlCaption;
            }

            long keyAsLong = 0;
            if (long.TryParse(key, out keyAsLong))
            {
                if (tbConnection.LabelDefs.Contains(keyAsLong))
                {
                    caption = tbConnection.LabelDefs[keyAsLong].Name;
                }
            }
            return caption;
        }

        private bool GetNewKey(ref TBConnection doc, long oldKey, string type, string name, out long newKey)
        {
            // newKey starts as the old key, so a key of 0 is accepted for any type without a
            // lookup and stays 0.
            newKey = oldKey;
            if (oldKey == 0)
            {
                return true;
            }



            // FeatureClass
            if (type.Equals("FeatureClass"))
            {
                FeatureClass fc;
                if (doc.FeatureClasses.TryGet(name, out fc))
                {
                    newKey = fc.ID;
                    return true;

                }
                else
                {
                    return false;
                }
            }
            // Topic
            else if (type.Equals("Topic"))
            {
                if (doc.Topics.Contains(name))
                {
                    Topic topic = doc.Topics[name];
                    if (topic != null)
                    {
                        newKey  = topic.ID;
                        return true;
                    }
                }
                return false;
            }
            // Domain
            else if (type.Equals("Domain"))
            {
                if (doc.Domains.Contains(name))
                {
                    Domain domain = doc.Domains[name];
                    if(domain != null)
                    {
                        newKey = domain.ID;
                        return true;
                    }
                }
                return false;
            }
            // LabelDef
            else if (type.Equals("LabelDefinition"))
            {
                // Label definitions are not remapped: the old key is kept and only checked for
                // existence.
                if (doc.LabelDefs[oldKey] != null)
                {
                    return true;
                }
                return false;
            }
            // Topology
            else if (type.Equals("Topology"))
            {
                // Topologies are indexed by name without a Contains check, and a null result
                // returns false.
                var topology = doc.Topologies[name];
                if (topology != null)
                {
                    newKey = topology.ID;
                    return true;
                }
                return false;
            }
            // Intersection
            else if (type.Equals("Intersection"))
            {
                if (doc.Intersections.Contains(name))
                {
                    var insectedKey = doc.Intersections[name];
                    if(insectedKey != null)
                    {
                        newKey = insectedKey.ID;
                        return true;
                    }
                }
                return false;
            }

            // Any other type with a non-zero key returns false, so CreateNewExplorer drops that
            // item.
            return false;

        }

    }
}
