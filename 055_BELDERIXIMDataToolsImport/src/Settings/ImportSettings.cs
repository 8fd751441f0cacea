/*
 * Holds the import options as read-only properties. Each getter either returns a constant (true,
 * or 1000 for the group size) or is a get-only auto-property. Nothing in the class assigns those
 * auto-properties, so they are always false, and any step gated on one of them is skipped.
 */
namespace BELDERIX.IM.Data.Tools.Import.Settings
{
  internal class ImportSettings
  {
    internal bool ImportLabels
    {
      get { return true;}
    }

    internal bool ImportTopologyFeatureClasses { get; }

    internal bool ImportConnectionFeatureClasses
    {
      get { return true;}
    }

    internal bool ImportDomains { get; }

    internal bool ImportGeneralizations { get; }

    internal bool ImportModelClasses
    {
      get { return true;}
    }

    internal bool ImportFeaturesWithoutOid
    {
      get { return true;}
    }

    internal bool IgnoreNullValues
    {
      get { return true;}
    }

    internal bool IgnoreTypeConflicts
    {
      get { return true;}
    }

    internal bool IgnoreInvalidRelationValues
    {
      get { return true;}
    }

    internal bool IgnoreRelationsToViews
    {
      get { return true;}
    }

    internal bool AllowAdditionalFieldsInSource
    {
      get { return true;}
    }

    internal bool AllowAdditionalFieldsInTarget
    {
      get { return true;}
    }

    /// <summary>
    /// The only non-boolean option; it is fixed at 1000 and cannot be changed at run time.
    /// </summary>
    internal int ImportGroupSize
    {
      get { return 1000;}
    }

    internal bool DisableTriggers
    {
      get { return true;}
    }

    internal bool UseTransactionsForDbBased
    {
      get { return true;}
    }

    internal bool UseTransactionsForFileBased { get; }

    internal bool UseRelationsFromSource { get; }
  }
}
