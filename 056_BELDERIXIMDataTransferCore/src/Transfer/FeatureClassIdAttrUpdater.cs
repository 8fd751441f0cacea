/*
 * Rewrites feature-class-ID attributes on destination features so they point at the destination
 * model's feature class IDs. LoadMatchingFeatureClassIds builds a map from source class IDs to
 * destination class IDs for classes that share a name. LoadFeatureClassIdAttrNames picks the
 * attributes of a class whose names start with F_CLASS_ID_. Both must run before
 * UpdateFeatureClassIdAttrs, which reads the two properties they set. Each failure on a single
 * attribute is logged as a warning, and the loop moves on to the next attribute.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Properties;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.Data.Transfer.Core.Transfer;

public sealed class FeatureClassIdAttrUpdater
{
    private readonly Logger logger;
    private const string FCLASSIDATTRBEGINNING = "F_CLASS_ID_";

    /// <summary>
    /// The two connection-end attribute names that LoadFeatureClassIdAttrNames drops when
    /// ignoreConnFClassIdAttr is true.
    /// </summary>
    private readonly List<string> ConnFClassIdAttrNames = new()
    { 
        "F_CLASS_ID_FROM", 
        "F_CLASS_ID_TO" 
    };

    public Dictionary<long, long> MatchingFeatureClassIds { get; set; }
    public List<string> FeatureClassIdAttrNames { get; private set; }

    public FeatureClassIdAttrUpdater(Logger logger)
    {
        this.logger = logger;
    }

    /// <summary>
    /// Updatet alle F_CLASS_ID_* Attribute eines Feature
    /// </summary>
    /// <param name="destionationFeature">Das Feature des Ziel-Datenmodells</param>
    /// <returns>Feature mit aktualisierten relevanten Attribute</returns>
    public Feature UpdateFeatureClassIdAttrs(Feature destionationFeature)
    {
        // Only attributes named in FeatureClassIdAttrNames are touched; null values are left as
        // they are.
        foreach (Attribute attr in destionationFeature.Attributes.Where(attr => FeatureClassIdAttrNames.Contains(attr.Name)))
        {
            try
            {
                if (!attr.IsDBNull)
                {
                    long value = attr.ValueLong;
                    // The indexer throws for a source ID with no same-named destination class, and
                    // the catch below turns that into a warning without changing the value. For
                    // example, with the map {12→40}, value 12 becomes 40, while value 13 logs a
                    // warning.
                    long newValue = MatchingFeatureClassIds[value];

                    // When the IDs are identical, both the write and the log entry are skipped.
                    if (value == newValue)
                    {
                        continue;
                    }

                    attr.Value = newValue;
                    logger.WriteInfo(string.Format(Resources.FeatureRelationHelper_UpdateRelation, 
                        destionationFeature.FeatureClass.Name, destionationFeature.GetOID(), attr.Name, value, newValue));
                }
            }
            catch
            {
                logger.WriteWarning(destionationFeature.FeatureClass.Name + " OID: " + destionationFeature.GetOID() + " Das Attribut " + attr.Name + " konnte nicht aktualisiert werden.");
            }
        }

        return destionationFeature;
    }

    /// <summary>
    /// Aktualisiert die zusammen gehörenden Quell- und Ziel Feature Class Ids
    /// </summary>
    /// <param name="sourceConnection">Quell Datamodel</param>
    /// <param name="destinationConnection">Ziel Datamodel</param>
    public void LoadMatchingFeatureClassIds(TBConnection sourceConnection, TBConnection destinationConnection)
    {
        FeatureClasses sourceFeatureClasses = sourceConnection.FeatureClasses;
        FeatureClasses destinationFeatureClasses = destinationConnection.FeatureClasses;
        Dictionary<long, long> newMatchingFeatureClassIds = new();
        FeatureClass destFC;

        foreach (FeatureClass sourceFC in sourceFeatureClasses)
        {
            // Matching is by name only; source classes missing from the destination get no map
            // entry.
            if (destinationFeatureClasses.TryGet(sourceFC.Name, out destFC))
            {
                newMatchingFeatureClassIds.Add(sourceFC.ID, destFC.ID);
            }
        }

        // The map is built in a local and then assigned in one step, replacing any earlier map.
        MatchingFeatureClassIds = newMatchingFeatureClassIds;
    }

    /// <summary>
    /// Diesen Aufruf tätigen, bevor Ändernungen gespeichert werden, damit das Attribut nicht überschrieben wird.
    /// </summary>
    public void LoadFeatureClassIdAttrNames(FeatureClass featureclass, bool ignoreConnFClassIdAttr = false)
    {
        // The prefix test is case-sensitive.
        List<string> neueFIdAttrNames = featureclass.Attributes.Where(attr => attr.Name.StartsWith(FCLASSIDATTRBEGINNING)).Select(attr => attr.Name).ToList();

        if (ignoreConnFClassIdAttr)
        {
            // Given F_CLASS_ID_FROM, F_CLASS_ID_TO and F_CLASS_ID_X, only F_CLASS_ID_X remains.
            FeatureClassIdAttrNames = neueFIdAttrNames.Where(attr => !ConnFClassIdAttrNames.Contains(attr)).ToList();
            return;
        }

        FeatureClassIdAttrNames = neueFIdAttrNames;
    }
}
