/*
 * Finds or creates the platform feature source for a Topobase connection, builds a layer
 * definition for a feature class, can inject a symbol and colour into it, stores it as a library
 * resource and inserts it as the topmost layer of the current map. The name helpers share one
 * pattern: probe existing resources, layers or groups and append an increasing counter until the
 * name is free. DrawDefaultLayer and DrawCustomLayer lock the active document, build the default
 * definition and hand it to DrawLayer. In DrawCustomLayer the symbol is written before DrawLayer
 * serializes the definition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Display.DisplayModelManagement;
using Autodesk.Map.IM.Display.DisplayModelManagement.Schema;
using Autodesk.Map.IM.Utilities;
using OSGeo.MapGuide;

namespace BELDERIX.IM.CH.TbDisplayTools
{
  public static class FdoTools
  {
    /// <summary>
    /// Erstellt eine eindeutigen Anzeigenamen
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static MgResourceIdentifier GetUniqueFeatureSourceName(string name)
    {
      var resService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

      var resource = new MgResourceIdentifier(string.Format("Library://{0}.LayerDefinition", name));

      var counter = 1;

      // Each taken identifier is disposed before it is replaced. The caller owns the returned one,
      // and DrawLayer disposes it after use.
      while (resService.ResourceExists(resource))
      {
        resource.Dispose();
        resource = new MgResourceIdentifier(string.Format("Library://{0}.LayerDefinition", name + counter.ToString()));

        counter++;
      }

      return resource;
    }

    /// <summary>
    /// Erstellt einen eingdeutigen Layernamen
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetUniqueCleanedLayerName(string name)
    {
      var map = AcMapMap.GetCurrentMap();
      var mgLayers = map.GetLayers();

      var newName = name;

      // Each of these characters becomes an underscore before uniqueness is checked, so "a/b:c"
      // becomes "a_b_c".
      string[] reservedChars = new[] { "%", "/", "\\", ":", "*", "?", "\"", "<", ">", "|", "'" };

      foreach (var c in reservedChars)
      {
        newName = newName.Replace(c, "_");
      }

      var cleanedName = newName;

      var counter = 1;

      // The suffix is always added to the cleaned base and never stacked. If "Pipes" and "Pipes1"
      // exist, the result is "Pipes2".
      while (mgLayers.Contains(cleanedName))
      {
        cleanedName = newName + counter.ToString();

        counter++;
      }

      return cleanedName;
    }

    /// <summary>
    /// Erstellt einen eingdeutigen Verbindungsnamen
    /// </summary>
    /// <returns></returns>
    public static string GetUniqueConnectionName()
    {
      var existingResources = new List<string>();

      var resService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
      // Lists FeatureSource resources under the library root and deserializes the returned XML so
      // their ids can be compared as strings.
      var reader = resService.EnumerateResources(new MgResourceIdentifier("Library://"), 0, "FeatureSource");

      var writer = new XmlSerializer(typeof(ResourceList));
      var reslist = (ResourceList)writer.Deserialize(new StringReader(reader.ToString()));

      reader.Dispose();

      // When no feature source exists, Items is null and the loop below accepts "Topobase_1" at
      // once.
      if (reslist.Items != null)
      {
        foreach (ResourceListResourceDocument resDoc in reslist.Items)
        {
          existingResources.Add(resDoc.ResourceId);
        }
      }

      var counter = 1;
      var cleanedName = "Topobase_" + counter.ToString();

      // The name is tested in its full resource form but returned bare. With Topobase_1 and
      // Topobase_2 present, it returns "Topobase_3", and ConnectToFdo adds the prefix and suffix.
      while (existingResources.Contains("Library://" + cleanedName + ".FeatureSource"))
      {
        counter++;
        cleanedName = "Topobase_" + counter.ToString();
      }

      return cleanedName;
    }

    /// <summary>
    /// Erstellt eine eindeutigen Gruppennamen
    /// </summary>
    /// <param name="groupname"></param>
    /// <returns></returns>
    public static string GetUniqueGroupName(string groupname)
    {
      var map = AcMapMap.GetCurrentMap();
      var mgLayerGroups = map.GetLayerGroups();

      var counter = 1;
      var cleanedName = groupname;

      // Same counter scheme as the layer names but without replacing reserved characters, so "Net"
      // with "Net" taken becomes "Net1".
      while (mgLayerGroups.Contains(cleanedName))
      {
        cleanedName = groupname + counter.ToString();
        counter++;
      }

      return cleanedName;
    }

    /// <summary>
    /// Liest die Verbindung zu Topobase aus
    /// </summary>
    /// <param name="connection"></param>
    /// <returns></returns>
    public static MgResourceIdentifier GetTopobaseConnection(TBConnection connection)
    {
      var resService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
      var reader = resService.EnumerateResources(new MgResourceIdentifier("Library://"), 0, "FeatureSource");

      var serializer = new XmlSerializer(typeof(ResourceList));
      var reslist = (ResourceList)serializer.Deserialize(new StringReader(reader.ToString()));

      reader.Dispose();

      // Null here tells the caller that no match exists, and FeatureSelectionPlugin then creates a
      // new feature source.
      if (reslist.Items == null || (reslist.Items != null && reslist.Items.Length == 0))
        return null;

      #region Forzeach Loop

      // Loads each feature source's content and deserializes it to read its provider and
      // connection parameters.
      foreach (ResourceListResourceDocument resDoc in reslist.Items)
      {
        var connectionResource = new MgResourceIdentifier(resDoc.ResourceId);
        var content = resService.GetResourceContent(connectionResource);

        var serializer2 = new XmlSerializer(typeof(FeatureSourceType));
        var fsType = (FeatureSourceType)serializer2.Deserialize(new StringReader(content.ToString()));

        // Only providers whose name starts with "Autodesk.Topobase" are compared. All others are
        // disposed and skipped.
        if (fsType.Provider.StartsWith("Autodesk.Topobase"))
        {
          var service = "";
          var username = "";
          var datastore = "";

          // Parameter values are upper-cased, like the connection's values below, so the match
          // ignores case. A parameter not present stays empty.
          foreach (NameValuePairType nameVal in fsType.Parameter)
          {
            switch (nameVal.Name)
            {
              case "Service":
                service = nameVal.Value.ToUpper();
                break;
              case "Username":
                username = nameVal.Value.ToUpper();
                break;
              case "DataStore":
                datastore = nameVal.Value.ToUpper();
                break;
              default:
                break;
            }
          }
          // All three of Service, Username and DataStore must match. The matching identifier is
          // returned undisposed, and the caller keeps it.
          if (service == connection.FdoConnectionParameters["Service"].ToUpper()
              && username == connection.FdoConnectionParameters["Username"].ToUpper()
              && datastore == connection.FdoConnectionParameters["DataStore"].ToUpper())
          {
            return connectionResource;
          }
        }
        connectionResource.Dispose();
        content.Dispose();
      }

      #endregion Forzeach Loop

      return null;
    }

    /// <summary>
    /// Erstellt eine FDO Verbindung
    /// </summary>
    /// <param name="connection"></param>
    /// <returns></returns>
    public static MgResourceIdentifier ConnectToFdo(TBConnection connection)
    {
      var resService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

      // Builds the feature source description from the connection; it is then serialized and
      // stored as a library resource.
      var fs = DefaultDisplayModelCreator.CreateFeatureSource(connection);

      // For job-enabled connections, the feature source's long transaction is set to the selected
      // job's ID.
      if (connection.SupportsJobs)
      {
        fs.LongTransaction = connection.Jobs.Selected.ID.ToString();
      }

      string xmlResource;

      // Invariant culture keeps culture-dependent formatting out of the resource XML.
      using (var stringWriter = new StringWriter(CultureInfo.InvariantCulture))
      {
        var writer = new XmlSerializer(fs.GetType());
        writer.Serialize(stringWriter, fs);
        xmlResource = stringWriter.ToString();
      }

      var contentAsReader = new MgByteReader(xmlResource, "text/xml");

      var fdoConn = new MgResourceIdentifier("Library://" + GetUniqueConnectionName() + ".FeatureSource");
      resService.SetResource(fdoConn, contentAsReader, null);

      var featureService = (MgFeatureService)AcMapServiceFactory.GetService(MgServiceType.FeatureService);

      var connRet = featureService.TestConnection(fdoConn);

      contentAsReader.Dispose();

      return fdoConn;
    }

    /// <summary>
    /// Zeichnet einen Layer
    /// </summary>
    /// <param name="fc"></param>
    /// <param name="fdoConn"></param>
    /// <param name="filter"></param>
    /// <param name="caption"></param>
    /// <returns></returns>
    public static AcMapLayer DrawDefaultLayer(FeatureClass fc, MgResourceIdentifier fdoConn, string filter, string caption)
    {
      AcMapLayer createdLayer;

      // The map is changed from outside a command, so the active document is locked, and the lock
      // is released before returning.
      using (Application.DocumentManager.MdiActiveDocument.LockDocument())
      {
        var newLayerDef = CreateDefaultLayerDefinition(fc);
        createdLayer = DrawLayer(newLayerDef, fc, fdoConn, filter, caption);
      }

      return createdLayer;
    }

    /// <summary>
    /// Zeichnet einen Layer mit einem vorgegebenen Symbol
    /// </summary>
    /// <param name="fc"></param>
    /// <param name="fdoConn"></param>
    /// <param name="filter"></param>
    /// <param name="caption"></param>
    /// <param name="symbolInstance"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    public static AcMapLayer DrawCustomLayer(FeatureClass fc, MgResourceIdentifier fdoConn, string filter, string caption, XElement symbolInstance, Color color)
    {
      AcMapLayer createdLayer;

      using (Application.DocumentManager.MdiActiveDocument.LockDocument())
      {
        var newLayerDef = CreateDefaultLayerDefinition(fc);

        // Must run before DrawLayer, because DrawLayer serializes the definition and later changes
        // to the object would not reach the stored resource.
        WriteSymbolToLayerDef(fc.Type, newLayerDef, symbolInstance, color);

        createdLayer = DrawLayer(newLayerDef, fc, fdoConn, filter, caption);
      }

      return createdLayer;
    }

    /// <summary>
    /// Fetches the display settings service of the active application and lets
    /// DefaultDisplayModelCreator derive the default definition for the feature class from it.
    /// </summary>
    public static LayerDefinition CreateDefaultLayerDefinition(FeatureClass fc)
    {
      Autodesk.Map.IM.Display.Settings.ISettings settings = null;

      settings = Autodesk.Map.IM.Forms.Application.Active.Services.GetService<Autodesk.Map.IM.Display.Settings.ISettings>();

      var layerdef = DefaultDisplayModelCreator.CreateDefaultLayerDefinition(settings, fc);

      return layerdef;
    }

    /// <summary>
    /// Zeichnet einen Layer an Hand einer vorgegebenen Layerdefinition
    /// </summary>
    /// <param name="layerdef"></param>
    /// <param name="fc"></param>
    /// <param name="fdoconnection"></param>
    /// <param name="filter"></param>
    /// <param name="caption"></param>
    /// <returns></returns>
    public static AcMapLayer DrawLayer(LayerDefinition layerdef, FeatureClass fc, MgResourceIdentifier fdoconnection, string filter, string caption)
    {
      // Binds the definition to the given feature source so the layer reads its features from that
      // connection.
      layerdef.Item.ResourceId = fdoconnection.ToString();

      var vlt = layerdef.Item as VectorLayerDefinitionType;

      if (vlt != null)
      {
        // Only vector layer definitions carry the filter; other definition types are stored
        // without it.
        vlt.Filter = filter;
      }

      string layer;

      using (var stringWriter = new StringWriter(CultureInfo.InvariantCulture))
      {
        var writer = new XmlSerializer(layerdef.GetType());
        writer.Serialize(stringWriter, layerdef);
        stringWriter.Flush();
        layer = stringWriter.ToString();
      }

      var map = AcMapMap.GetCurrentMap();
      var mgLayers = map.GetLayers();

      var layerResource = GetUniqueFeatureSourceName(fc.Name);

      var layerDefinitionContent = new MgByteReader(layer, "text/xml");

      var resService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
      resService.SetResource(layerResource, layerDefinitionContent, null);

      var mapLayer = AcMapLayer.Create(layerResource, resService);
      // Index 0 puts the new layer at the top of the map's layer collection, and the next line
      // renames that same entry.
      mgLayers.Insert(0, mapLayer);

      mgLayers[0].Name = GetUniqueCleanedLayerName(caption);

      // Both objects are released once AcMapLayer.Create has read the stored resource.
      layerResource.Dispose();
      layerDefinitionContent.Dispose();

      return mapLayer;
    }

    /// <summary>
    /// Schreibt ein Symbol in das XML einer LayerDefinition
    /// </summary>
    /// <param name="type"></param>
    /// <param name="layerdef"></param>
    /// <param name="symbolInstance"></param>
    /// <param name="color"></param>
    private static void WriteSymbolToLayerDef(FeatureClassType type, LayerDefinition layerdef, XElement symbolInstance, Color color)
    {
      // Any exception is caught and ignored, so the layer is still drawn with whatever style the
      // definition holds at that point.
      try
      {
        // ToArgb includes alpha, so "X4" usually yields eight hex digits: Color.Red gives
        // "FFFF0000".
        var hexValue = color.ToArgb().ToString("X4");

        // Surface styles live in extended-data XML rather than in typed symbol objects, so the
        // symbol is replaced at the DOM level.
        if (type == FeatureClassType.Surface)
        {
          var vectorLayerDef = layerdef.Item as VectorLayerDefinitionType;

          // Walks from the first scale range's extended data through the first element to its
          // first child and that child's second child. A null at any step skips the replacement.
          var overrideNode = vectorLayerDef?.VectorScaleRange?.FirstOrDefault()?.ExtendedData1?.Any?.FirstOrDefault()?.ChildNodes[0]?.ChildNodes[1];

          var overrideChildNode = overrideNode?.ChildNodes[0];

          if (overrideNode != null)
          {
            var x = new XmlDocument();

            XmlNode node;

            // Transparent means "keep the symbol's own colours", so the XML is loaded unchanged.
            if (color != Color.Transparent)
            {
              var modified = XDocument.Parse(ReplaceColor(symbolInstance, hexValue));
              x.Load(modified.CreateReader());
            }
            else
            {
              x.Load(symbolInstance.CreateReader());
            }

            // A node from another XmlDocument has to be imported into the target document before
            // it can be inserted.
            node = overrideNode.OwnerDocument.ImportNode(x.DocumentElement, true);

            overrideNode.ReplaceChild(node, overrideChildNode);
          }
        }
        else
        {
          // For all other types, the XML becomes a typed SymbolInstance. It replaces the first
          // symbol instance of the first composite rule of the first composite style in the first
          // scale range.
          var reader = new XmlSerializer(typeof(SymbolInstance));
          var symbolInstanceObject = color != Color.Transparent ? (SymbolInstance)reader.Deserialize(GenerateStreamFromString(ReplaceColor(symbolInstance, hexValue))) : (SymbolInstance)reader.Deserialize(GenerateStreamFromString(symbolInstance.ToString()));

          var symbolInstances = (layerdef.Item as VectorLayerDefinitionType)?.VectorScaleRange?.FirstOrDefault()?.Items?.OfType<CompositeTypeStyle>().FirstOrDefault()?.CompositeRule?.FirstOrDefault()?.CompositeSymbolization?.SymbolInstance;
          if (symbolInstances != null) symbolInstances[0] = symbolInstanceObject;
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Wandelt einen String in ein Stream um
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static Stream GenerateStreamFromString(string s)
    {
      // The writer is not disposed because that would also close the stream. Flushing writes the
      // text out, and rewinding to 0 lets the reader start at the beginning.
      var stream = new MemoryStream();
      var writer = new StreamWriter(stream);

      writer.Write(s);
      writer.Flush();

      stream.Position = 0;

      return stream;
    }

    /// <summary>
    /// Ersetzt die Farbangabe in einem Symbol-XML
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string ReplaceColor(XElement xml, string value)
    {
      // Works on a deep copy, so the caller's symbol XElement stays unchanged and can be reused.
      var xmlClone = new XElement(xml);

      try
      {
        // Names carry no namespace, so only un-namespaced Override elements match. The query is
        // lazy: an Override without a ParameterIdentifier throws during the loop, and the catch
        // returns the clone with the overrides updated so far.
        IEnumerable<XElement> specificElements = xmlClone.Descendants(XName.Get("Override")).Where(item => item.Descendants("ParameterIdentifier").FirstOrDefault().Value.Equals("COLOR"));

        foreach (var element in specificElements)
        {
          // Writes the hex string into the first ParameterValue of each colour override, for
          // example "FFFF0000".
          element.Descendants(XName.Get("ParameterValue")).FirstOrDefault().SetValue(value);
        }
      }

      catch (Exception)
      {
      }

      var result = xmlClone.ToString();

      return result;
    }
  }
}
