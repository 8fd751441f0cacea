using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Display.DisplayModelManagement;
using Autodesk.Map.IM.Display.DisplayModelManagement.Schema;
using Autodesk.Map.IM.Display.Settings;
using Autodesk.Map.IM.Utilities;

using OSGeo.MapGuide;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace BELDERIX.IM.BOXtools.Common.Fdo
{
    public static class FdoTools
    {
        public static MgResourceIdentifier GetUniqueFeatureSourceName(string name)
        {
            var resourceService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
            var fdoConn = new MgResourceIdentifier(string.Format("Library://{0}.LayerDefinition", name));
            var i = 1;
            while (resourceService.ResourceExists(fdoConn))
            {
                fdoConn.Dispose();
                fdoConn = new MgResourceIdentifier(string.Format("Library://{0}.LayerDefinition", name + i.ToString()));
                i++;
            }
            return fdoConn;
        }

        /// <summary>
        /// Replaces each listed character with an underscore, then appends a counter until the name
        /// is not among the current map's layer names. Example: "A/B" becomes "A_B", or "A_B1" if
        /// "A_B" is already a layer.
        /// </summary>
        public static string GetUniqueCleanedLayerName(string name)
        {
            var layers = AcMapMap.GetCurrentMap().GetLayers();

            var tempLayerName = name;
            string[] wrongChars = { "%", "/", "\\", ":", "*", "?", "\"", "<", ">", "|", "'" };
            foreach (var wrongChar in wrongChars)
            {
                tempLayerName = tempLayerName.Replace(wrongChar, "_");
            }

            var layerName = tempLayerName;
            var i = 1;
            while (layers.Contains(layerName))
            {
                layerName = tempLayerName + i.ToString();
                i++;
            }
            return layerName;
        }

        public static string GetUniqueConnectionName()
        {
            var existingConnections = new List<string>();
            var resourceService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
            var resourceListReader = resourceService.EnumerateResources(new MgResourceIdentifier("Library://"), 0, "FeatureSource");

            var resourceListSerializer = new XmlSerializer(typeof(ResourceList));

            var resourceList = (ResourceList)resourceListSerializer.Deserialize(new StringReader(resourceListReader.ToString()));
            resourceListReader.Dispose();

            // Items is null when the enumeration lists no feature sources, so nothing is collected
            // and numbering starts at 1.
            if (resourceList.Items != null)
                foreach (ResourceListResourceDocument item in resourceList.Items)
                {
                    existingConnections.Add(item.ResourceId);
                }

            var i = 1;
            var connName = "Topobase_" + i.ToString();
            while (existingConnections.Contains("Library://" + connName + ".FeatureSource"))
            {
                i++;
                connName = "Topobase_" + i.ToString();
            }

            return connName;
        }

        /// <summary>
        /// Same counter scheme as for layers, checked against the current map's layer groups; the
        /// name is not cleaned of any characters.
        /// </summary>
        public static string GetUniqueGroupName(string groupname)
        {
            var groups = AcMapMap.GetCurrentMap().GetLayerGroups();

            var i = 1;
            var groupName = groupname;
            while (groups.Contains(groupName))
            {
                groupName = groupname + i.ToString();
                i++;
            }
            return groupName;
        }

        /// <summary>
        /// Scans every feature source in the library and returns the first whose provider name has
        /// the checked prefix and whose Service, Username and DataStore parameters equal the
        /// connection's; returns null if none match or the library lists none.
        /// </summary>
        public static MgResourceIdentifier GetTopobaseConnection(TBConnection connection)
        {
            var resourceService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
            var resourceListReader = resourceService.EnumerateResources(new MgResourceIdentifier("Library://"), 0, "FeatureSource");

            var resourceListSerializer = new XmlSerializer(typeof(ResourceList));

            var resourceList = (ResourceList)resourceListSerializer.Deserialize(new StringReader(resourceListReader.ToString()));
            resourceListReader.Dispose();

            if (resourceList.Items == null || (resourceList.Items != null && resourceList.Items.Length == 0)) return null;

            foreach (ResourceListResourceDocument item in resourceList.Items)
            {
                var conn = new MgResourceIdentifier(item.ResourceId);
                var readConn = resourceService.GetResourceContent(conn);

                var serializer = new XmlSerializer(typeof(FeatureSourceType));

                var fdoConnDef = (FeatureSourceType)serializer.Deserialize(new StringReader(readConn.ToString()));
                //WORKAROUND: Conn.Provider has no TopoProvider Type. Only "Autodesk.Topobase.[Oracle|SQLServer].FeatureProvider". MapGuide.FeatureProvider is only used for original MG DB connections.
                if (fdoConnDef.Provider.StartsWith("Autodesk.Topobase"))
                {
                    // Empty defaults mean a missing parameter only matches when the connection's
                    // value is also empty.
                    string service = "";
                    string user = "";
                    string dataStore = "";

                    foreach (NameValuePairType parameter in fdoConnDef.Parameter)
                    {
                        switch (parameter.Name)
                        {
                            case "Service":
                                service = parameter.Value.ToUpper();
                                break;
                            case "Username":
                                user = parameter.Value.ToUpper();
                                break;
                            case "DataStore":
                                dataStore = parameter.Value.ToUpper();
                                break;
                        }
                    }
                    // Both sides are upper-cased, so the comparison ignores case; all three values
                    // must match.
                    if (service == connection.FdoConnectionParameters["Service"].ToUpper() && user == connection.FdoConnectionParameters["Username"].ToUpper() && dataStore == connection.FdoConnectionParameters["DataStore"].ToUpper())
                    {
                        return conn;
                    }
                }
                // Non-matching identifiers and their content readers are released before the next
                // item is read.
                conn.Dispose();
                readConn.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Builds the feature source definition from the connection, serializes it, stores it under
        /// a fresh unique name and runs a connection test on it; the returned identifier names the
        /// stored resource.
        /// </summary>
        public static MgResourceIdentifier ConnectToFdo(TBConnection connection)
        {
            var resourceService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

            var fdoconnection = DefaultDisplayModelCreator.CreateFeatureSource(connection);

            // When the connection uses jobs, the feature source is bound to the long transaction
            // of the currently selected job.
            if (connection.SupportsJobs)
            {
                fdoconnection.LongTransaction = connection.Jobs.Selected.ID.ToString();
            }

            string fdoXml;
            // The invariant culture keeps the serialized XML independent of the user's regional
            // settings.
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                var serializer = new XmlSerializer(fdoconnection.GetType());
                serializer.Serialize(writer, fdoconnection);
                fdoXml = writer.ToString();
            }

            var fdoReader = new MgByteReader(fdoXml, "text/xml");
            var fdoConn = new MgResourceIdentifier("Library://" + GetUniqueConnectionName() + ".FeatureSource");

            resourceService.SetResource(fdoConn, fdoReader, null);

            var featureService = (MgFeatureService)AcMapServiceFactory.GetService(MgServiceType.FeatureService);
            featureService.TestConnection(fdoConn);

            fdoReader.Dispose();
            return fdoConn;
        }

        /// <summary>
        /// The document lock is held while the layer definition is built and the layer is added to
        /// the map, since map layers belong to the active drawing.
        /// </summary>
        public static AcMapLayer DrawDefaultLayer(FeatureClass fc, MgResourceIdentifier fdoConn, string filter, string caption)
        {
            AcMapLayer layer;
            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                layer = DrawLayer(CreateDefaultLayerDefinition(fc), fc, fdoConn, filter, caption);
            }

            return layer;
        }

        /// <summary>
        /// Like DrawDefaultLayer, but the default symbol is replaced or recolored first; passing
        /// Color.Transparent keeps the symbol's own colors.
        /// </summary>
        public static AcMapLayer DrawCustomLayer(FeatureClass fc, MgResourceIdentifier fdoConn, string filter,
            string caption, XElement symbolInstance, Color color)
        {
            AcMapLayer layer;
            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                var layerdef = CreateDefaultLayerDefinition(fc);
                WriteSymbolToLayerDef(fc.Type, layerdef, symbolInstance, color);

                layer = DrawLayer(layerdef, fc, fdoConn, filter, caption);
            }
            return layer;
        }

        public static LayerDefinition CreateDefaultLayerDefinition(FeatureClass fc)
        {
            return DefaultDisplayModelCreator.CreateDefaultLayerDefinition(Autodesk.Map.IM.Forms.Application.Active.Services.GetService<ISettings>(), fc, null);
        }

        /// <summary>
        /// The layer's resource id comes from fc.Name while its display name comes from caption, so
        /// both are made unique separately. The filter is applied only to vector layers.
        /// </summary>
        public static AcMapLayer DrawLayer(LayerDefinition layerdef, FeatureClass fc, MgResourceIdentifier fdoconnection, string filter, string caption)
        {
            layerdef.Item.ResourceId = fdoconnection.ToString();

            var vectordef = layerdef.Item as VectorLayerDefinitionType;
            if (vectordef != null)
                vectordef.Filter = filter;

            string layerXml;
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                var serializer = new XmlSerializer(layerdef.GetType());
                serializer.Serialize(writer, layerdef);
                writer.Flush();
                layerXml = writer.ToString();
            }

            var layers = AcMapMap.GetCurrentMap().GetLayers();

            var resourceId = GetUniqueFeatureSourceName(fc.Name);
            var layerReader = new MgByteReader(layerXml, "text/xml");

            var resourceService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
            resourceService.SetResource(resourceId, layerReader, null);
            var m_Layer = AcMapLayer.Create(resourceId, resourceService);

            // Index 0 puts the new layer at the top of the map's layer list; layers[0] on the next
            // line therefore refers to it.
            layers.Insert(0, m_Layer);
            layers[0].Name = GetUniqueCleanedLayerName(caption);

            resourceId.Dispose();
            layerReader.Dispose();
            return m_Layer;
        }

        /// <summary>
        /// Both branches follow the first scale range, its first composite style and that style's
        /// first rule down to the symbol instances. A missing step yields null and leaves the
        /// definition unchanged. Any exception is swallowed, so a failure leaves the default symbol
        /// in place.
        /// </summary>
        private static void WriteSymbolToLayerDef(FeatureClassType type, LayerDefinition layerdef, XElement symbolInstance, Color color)
        {
            try
            {
                if (type == FeatureClassType.grid)
                {
                    // The alpha byte is masked out before formatting to eight hex digits, so
                    // opaque red (FFFF0000) is written as "00FF0000" into the first parameter of
                    // the first symbol instance.
                    var argb = color.ToArgb();
                    argb &= 0x00FFFFFF;
                    var value = argb.ToString("X8");

                    var cond = ((LayerDefinitionType)layerdef).Item is VectorLayerDefinitionType vectordef
                        ? vectordef.VectorScaleRange?.FirstOrDefault()?.Items.OfType<CompositeTypeStyle>().FirstOrDefault()?
                            .CompositeRule?.FirstOrDefault()?.CompositeSymbolization?.SymbolInstance
                        : null;

                    if (cond != null && color != Color.Transparent)
                        cond[0].Symbol.Item.Parameter[0].ParameterValueDictionary[0].ParameterValue = value;

                }
                else
                {
                    var serializer = new XmlSerializer(typeof(SymbolInstance));

                    // X4 is only a minimum width, so an opaque color keeps all eight ARGB digits;
                    // red gives "FFFF0000". That value replaces the COLOR overrides before the XML
                    // is deserialized.
                    var symbolInst = color != Color.Transparent ? (SymbolInstance)serializer.Deserialize(GenerateStreamFromString(ReplaceColor(symbolInstance, color.ToArgb().ToString("X4")))) : (SymbolInstance)serializer.Deserialize(GenerateStreamFromString(symbolInstance.ToString()));
                        
                    var cond = ((LayerDefinitionType)layerdef).Item is VectorLayerDefinitionType vectordef
                        ? vectordef.VectorScaleRange?.FirstOrDefault()?.Items.OfType<CompositeTypeStyle>().FirstOrDefault()?
                            .CompositeRule?.FirstOrDefault()?.CompositeSymbolization?.SymbolInstance
                        : null;

                    // Only the first symbol instance of the rule is replaced.
                    if (cond != null) cond[0] = symbolInst;

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The stream is rewound so the deserializer reads from the start. The writer is flushed
        /// rather than disposed, because disposing it would also close the returned stream.
        /// </summary>
        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Edits a copy, so the caller's element is unchanged. Each Override whose first
        /// ParameterIdentifier is "COLOR" has its first ParameterValue set. Names are matched
        /// without a namespace. An Override without a ParameterIdentifier throws; the exception is
        /// caught, so earlier replacements stay and later ones are skipped.
        /// </summary>
        private static string ReplaceColor(XElement xml, string value)
        {
            var copy = new XElement(xml);
            try
            {
                foreach (var item in from item in copy.Descendants(XName.Get("Override")) where item.Descendants("ParameterIdentifier").FirstOrDefault().Value.Equals("COLOR") select item)
                {

                    item.Descendants(XName.Get("ParameterValue")).FirstOrDefault().SetValue(value);
                }
            }
            catch (Exception) { }

            return copy.ToString();
        }
    }
}
