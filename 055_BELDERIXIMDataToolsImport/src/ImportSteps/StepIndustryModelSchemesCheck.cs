/*
 * Compares the source and target schemas before an import. All feature classes of both connections
 * are first sorted by name into present in both, source only or target only, each marked by a
 * filter built from the import settings. Then each feature class chosen for import has its target
 * attributes checked against the source ones, and the source-only attributes are recorded.
 * ReadAttributes reads importData.ImportFeatureClasses, so the feature-class pass has to finish
 * first. The counters are stored on importData and logged, and the status merged from the
 * attribute checks is returned.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Process;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AttributeInfo = BELDERIX.IM.Data.Tools.Import.Data.AttributeInfo;
using FeatureClassInfo = BELDERIX.IM.Data.Tools.Import.Data.FeatureClassInfo;
using Counters = BELDERIX.IM.Data.Tools.Import.Data.Counters;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
  /// <summary>
  /// Import step to check the schemas of the source IndustryModel and the target IndustryModel.
  /// </summary>
  internal class StepIndustryModelSchemesCheck : IImportStep
  {
    /// <summary>
    /// Name of this step.
    /// </summary>
    public string Name => Properties.Resources.StepIndustryModelSchemesCheckName;

    /// <summary>
    /// Flag indicationg whether this step is mandadory.
    /// </summary>

    public bool Mandatory { get; }

    /// <summary>
    /// Verificator of execution condition.
    /// </summary>
    public bool Condition(ImportData importData)
    {
      // The step has no precondition, so it runs on every import.
      return true;
    }

    /// <summary>
    /// Checks FeatureClasses and Attributes for import.
    /// </summary>
    public async Task<ResultStatus> RunAsync(ImportData importData)
    {
      importData.Logger.WriteInfo(Properties.Resources.FeatureClassesCheck);
      // The feature class pass runs on the thread pool and is awaited before the queries below
      // read the collections held by importData.
      await Task.Run(() => ReadImportFeatureClasses(importData)).ConfigureAwait(false);

      // These are deferred LINQ queries, so each is evaluated again by Count() and again by
      // ForEach. Only classes present on both sides count as excluded; a source-only class is
      // counted as source only whether or not the filter excluded it.
      var featureClassIgnoredByCheck = importData.IgnoredFeatureClasses.Where(
          fc => fc.Value.IsExcluded &&
                fc.Value.Availability == FeatureClassAvailability.Both);

      var featureClassIgnoredByReason = importData.IgnoredFeatureClasses.Where(
          fc => fc.Value.Availability == FeatureClassAvailability.Source);

      var featureClassTargetOnly = importData.IgnoredFeatureClasses.Where(
          fc => fc.Value.Availability == FeatureClassAvailability.Target);

      // Feature class differences only fill this counter and the logs; they never affect the
      // returned status.
      var featureClassCounter = new Counters.FeatureClassCounter
      {
        Included = importData.ImportFeatureClasses.Count,
        Excluded = featureClassIgnoredByCheck.Count(),
        SourceOnly = featureClassIgnoredByReason.Count(),
        TargetOnly = featureClassTargetOnly.Count()
      };

      importData.ImportFeatureClasses.ForEach(fc => 
        importData.Logger.WriteDebug(string.Format(Properties.Resources.FeatureClassesCheckIncluded, fc.Key)));
      featureClassIgnoredByCheck.ForEach(fc => 
        importData.Logger.WriteDebug(string.Format(Properties.Resources.FeatureClassesCheckExcluded, fc.Value.ExcludeReason, fc.Key)));
      featureClassIgnoredByReason.ForEach(fc => 
        importData.Logger.WriteDebug(string.Format(Properties.Resources.FeatureClassesCheckSourceOnly, fc.Key)));
      featureClassTargetOnly.ForEach(fc => 
        importData.Logger.WriteDebug(string.Format(Properties.Resources.FeatureClassesCheckTargetOnly, fc.Key)));

      importData.Logger.WriteInfo(Properties.Resources.AttributesCheck);
      // Runs after the feature class pass because it walks the feature classes chosen there.
      var attributeCheckResult = await Task.Run(() => ReadAttributes(importData)).ConfigureAwait(false);

      importData.Logger.WriteInfo(string.Format(
          Properties.Resources.FeatureClassesCheckResult,
          featureClassCounter.Included,
          featureClassCounter.Excluded,
          featureClassCounter.SourceOnly,
          featureClassCounter.TargetOnly));

      importData.Logger.WriteInfo(string.Format(
          Properties.Resources.AttributeCheckResult,
          attributeCheckResult.Data.Included,
          attributeCheckResult.Data.IncludedWithWarning,
          attributeCheckResult.Data.SourceOnly,
          attributeCheckResult.Data.TargetOnly,
          attributeCheckResult.Data.Error));

      // Both counters are written after all logging, so importData.Counters is filled only when
      // the whole check has run.
      importData.Counters.FeatureClass = featureClassCounter;
      importData.Counters.Attribute = attributeCheckResult.Data;

      // Only the attribute check decides whether the import may continue.
      return attributeCheckResult.Status;
    }

    /// <summary>
    /// For each import feature class, compares every target attribute with the source attribute of
    /// the same name, then handles the source-only names. Indexing both connections with
    /// importFC.Name expects the class to exist in both.
    /// </summary>
    private Result<ResultStatus, Counters.AttributeCounter> ReadAttributes(ImportData importData)
    {
      var resultStatus = ResultStatus.Success;
      var attributeCounter = new Counters.AttributeCounter();

      foreach (var importFC in importData.ImportFeatureClasses.Values)
      {
        importData.Logger.WriteDebug(string.Format(Properties.Resources.AttributeCheckDetailFc, importFC.Name));

        var targetFeatureClass = importData.TargetConnection.FeatureClasses[importFC.Name];
        var sourceFeatureclass = importData.SourceConnection.FeatureClasses[importFC.Name];

        foreach (var targetAttribute in targetFeatureClass.Attributes)
        {
          // FID is left out of the comparison on both sides.
          if(targetAttribute.Name == "FID")
          {
            continue;
          }

          importData.Logger.WriteDebug(string.Format(Properties.Resources.AttributeCheckDetailAttr, importFC.Name, targetAttribute.Name));

          // A target-only attribute that is not nullable and has no default always aborts,
          // whatever the settings. A nullable one, or one with a default, goes through GetResult
          // with AllowAdditionalFieldsInTarget.
          if (!sourceFeatureclass.Attributes.Contains(targetAttribute.Name))
          {
            if (!targetAttribute.Nullable && targetAttribute.Default is null)
            {
              importFC.AddAttribute(new AttributeInfo(targetAttribute.Name, AttributeAvailability.Target));

              importData.Logger.WriteError(string.Format(
                  Properties.Resources.AttributeCheckTargetOnlyNotNullable,
                  importFC.Name,
                  targetAttribute.Name));

              // Each check folds its status into resultStatus with Merge, so one aborting
              // attribute decides the merged result of the whole feature class loop.
              resultStatus = resultStatus.Merge(ResultStatus.Abortion);
              attributeCounter.Error++;
            }
            else
            {
              importFC.AddAttribute(new AttributeInfo(targetAttribute.Name, AttributeAvailability.Target));

              var message = string.Format(
                  Properties.Resources.AttributeCheckTargetOnly,
                  importFC.Name,
                  targetAttribute.Name);

              resultStatus = resultStatus.Merge(GetResult(
                  importData.Settings.AllowAdditionalFieldsInTarget,
                  attributeCounter,
                  message,
                  importData.Logger));
            }
            // There is no source attribute to compare, so the property comparison is skipped.
            continue;
          }

          // Arguments are passed as (source, target), while AttributesEquals calls the check
          // functions as (target, source).
          var result = AttributesEquals(
              sourceFeatureclass.Attributes[targetAttribute.Name],
              targetAttribute,
              importFC.Name,
              importData.Settings,
              importData.Logger);

          resultStatus = resultStatus.Merge(result);

          // A compared attribute is counted once, by the status AttributesEquals returned for it.
          if (result == ResultStatus.Success)
          {
            attributeCounter.Included++;
          }

          if (result == ResultStatus.Warning)
          {
            attributeCounter.IncludedWithWarning++;
          }

          if (result == ResultStatus.Abortion)
          {
            attributeCounter.Error++;
          }

          // The attribute is recorded as present in both even when its comparison aborted;
          // HasWarning marks the warning case.
          importFC.AddAttribute(new AttributeInfo(targetAttribute.Name, AttributeAvailability.Both)
          {
            HasWarning = result == ResultStatus.Warning,
          });
        }

        // Keeps the source names not yet recorded on importFC as import or ignored attributes.
        // Every non-FID target attribute was added above, so what is left exists only in the
        // source.
        var additionalSourceAttributes = sourceFeatureclass.Attributes
            .Select(attr => attr.Name).Except(importFC.ImportAttributes.Keys)
            .Except(importFC.IgnoredAttributes.Keys);

        foreach (var sourceOnlyAttribute in additionalSourceAttributes)
        {
          // FID was skipped in the target loop and so was never recorded, so it would appear here
          // if it were not skipped again.
          if (sourceOnlyAttribute == "FID")
          {
            continue;
          }

          importData.Logger.WriteDebug(string.Format(Properties.Resources.AttributeCheckDetailAttr, importFC.Name, sourceOnlyAttribute));

          importFC.AddAttribute(new AttributeInfo(sourceOnlyAttribute, AttributeAvailability.Source));

          var message = string.Format(
            Properties.Resources.AttributeCheckSourceOnly,
            importFC.Name,
            sourceOnlyAttribute);

          // Allowed source-only attributes count as IncludedWithWarning; forbidden ones count as
          // errors and abort.
          resultStatus = resultStatus.Merge(GetResult(
            importData.Settings.AllowAdditionalFieldsInSource,
            attributeCounter,
            message,
            importData.Logger));
        }
      }

      return new Result<ResultStatus, Counters.AttributeCounter>(resultStatus, attributeCounter);
    }

    /// <summary>
    /// Maps an extra attribute to a status. When warningOnly is true it logs a warning, increments
    /// IncludedWithWarning and returns Warning; otherwise it logs an error, increments Error and
    /// returns Abortion. The SourceOnly and TargetOnly fields of the counter are not touched here.
    /// </summary>
    private ResultStatus GetResult(bool warningOnly,
        Counters.AttributeCounter attributeCounter, string message, Core.Logging.Logger logger)
    {
      if (warningOnly)
      {
        logger.WriteWarning(message);
        attributeCounter.IncludedWithWarning++;
        return ResultStatus.Warning;
      }

      logger.WriteError(message);
      attributeCounter.Error++;
      return ResultStatus.Abortion;
    }

    private void ReadImportFeatureClasses(ImportData importData)
    {
      // Each exclude flag is the negation of the matching import setting; for example,
      // ImportLabels = false excludes label feature classes.
      var featureClassFilter = new FeatureClassFilter
      {
        ExcludeTopologyFeatureClasses = !importData.Settings.ImportTopologyFeatureClasses,
        ExcludeModelFeatureClasses = !importData.Settings.ImportModelClasses,
        ExcludeLabelFeatureClasses = !importData.Settings.ImportLabels,
        ExcludeConnectionFeatureClasses = !importData.Settings.ImportConnectionFeatureClasses,
        ExcludeLocationDefFeatureClasses = !importData.Settings.ImportGeneralizations
      };

      var sourceFeatureClasses = GetFeatureClassInfos(
          importData.SourceConnection.FeatureClasses,
          FeatureClassAvailability.Source,
          featureClassFilter);

      var targetFeatureClasses = GetFeatureClassInfos(
          importData.TargetConnection.FeatureClasses,
          FeatureClassAvailability.Target,
          featureClassFilter);

      // Intersect with the name comparer yields the source-side FeatureClassInfo objects, each
      // name once. The Select lambda changes Availability on those shared objects only when
      // AddFeatureClasses enumerates the query. IsExcluded on these entries comes from filtering
      // the source class.
      var sourceAndTargetFeatureClasses = sourceFeatureClasses.Intersect(targetFeatureClasses, new FeatureClassInfoComparer())
          .Select(fc =>
          {
            fc.Availability = FeatureClassAvailability.Both;
            return fc;
          });

      // Except also compares by name only and returns each name at most once.
      var sourceFeatureClassesOnly = sourceFeatureClasses
          .Except(targetFeatureClasses, new FeatureClassInfoComparer());

      var targetFeatureClassesOnly = targetFeatureClasses
          .Except(sourceFeatureClasses, new FeatureClassInfoComparer());

      // The three groups are added in this order: both, then source only, then target only.
      importData.AddFeatureClasses(sourceAndTargetFeatureClasses);
      importData.AddFeatureClasses(sourceFeatureClassesOnly);
      importData.AddFeatureClasses(targetFeatureClassesOnly);
    }

    /// <summary>
    /// Builds one FeatureClassInfo per feature class. Excluded classes are still returned, with
    /// IsExcluded set and ExcludeReason taken from the filter message.
    /// </summary>
    private List<FeatureClassInfo> GetFeatureClassInfos(FeatureClasses featureClasses,
        FeatureClassAvailability featureClassAvailability, FeatureClassFilter featureClassFilter)
    {
      var result = new List<FeatureClassInfo>();

      foreach (var featureClass in featureClasses)
      {
        var check = featureClassFilter.FilterWithMessage(featureClass);

        var featureClassInfo = new FeatureClassInfo(featureClass)
        {
          Availability = featureClassAvailability,
          IsExcluded = !check.Success,
          ExcludeReason = check.Data
        };

        result.Add(featureClassInfo);
      }

      return result;
    }

    /// <summary>
    /// Class to compare minimalistic feature class information.
    /// </summary>
    private class FeatureClassInfoComparer : IEqualityComparer<FeatureClassInfo>
    {
      /// <inheritdoc />
      public bool Equals(FeatureClassInfo x, FeatureClassInfo y)
      {
        // The same instance, or two nulls, counts as equal.
        if (ReferenceEquals(x, y))
        {
          return true;
        }

        if (x is null || y is null)
        {
          return false;
        }

        // Equality is an ordinal, case-sensitive name match, so "Pipe" and "PIPE" count as
        // different classes.
        return x.Name == y.Name;
      }

      /// <inheritdoc />
      public int GetHashCode(FeatureClassInfo minimalFeatureClass)
      {
        // Null and empty names hash to 0, which agrees with Equals, because two empty names
        // compare equal.
        if (minimalFeatureClass is null)
        {
          return 0;
        }

        if (!string.IsNullOrEmpty(minimalFeatureClass.Name))
        {
          return minimalFeatureClass.Name.GetHashCode();
        }

        return 0;
      }
    }

    /// <summary>
    /// The attribute properties to check for equality.
    /// </summary>
    private static List<(string propertyName, Func<Autodesk.Map.IM.Data.Attribute, object>,
        Func<Autodesk.Map.IM.Data.Attribute, Autodesk.Map.IM.Data.Attribute, bool>, bool trimOnCompare)>
        attributePropertiesToCompare = new List<(string, Func<Autodesk.Map.IM.Data.Attribute, object>,
        Func<Autodesk.Map.IM.Data.Attribute, Autodesk.Map.IM.Data.Attribute, bool>, bool)>
        {
            ("Type", (attr) => attr.Type,
                (attr1, attr2) => !attr1.Type.Equals(attr2.Type), false),
            ("Length", (attr) => attr.Length,
                (attr1, attr2) => attr1.Length < attr2.Length, false),
            ("Precision", (attr) => attr.Precision,
                (attr1, attr2) => attr1.Precision < attr2.Precision, false),
            ("Scale", (attr) => attr.Scale,
                (attr1, attr2) => attr1.Scale < attr2.Scale, false),
            ("Precision - Scale (Vorkommastellen)", (attr) => attr.Precision - attr.Scale,
                (attr1, attr2) => attr1.Scale > 0 && attr1.Precision - attr1.Scale < attr2.Precision - attr2.Scale, true),
            ("Nullable", (attr) => attr.Nullable,
                (attr1, attr2) => false, false)
        };

    /// <summary>
    /// Compares the two attributes by their properties given in <see cref="attributePropertiesToCompare" />.
    /// </summary>
    /// <param name="sourceAttribute">The source attribute.</param>
    /// <param name="targetAttribute">The target attribute.</param>
    /// <param name="featureClassName">Name of the feature class.</param>
    /// <param name="importSettings">The import settings.</param>
    /// <param name="logger">The logger.</param>
    private ResultStatus AttributesEquals(Autodesk.Map.IM.Data.Attribute sourceAttribute,
        Autodesk.Map.IM.Data.Attribute targetAttribute, string featureClassName,
        ImportSettings importSettings,
        Core.Logging.Logger logger)
    {
      // Starts from Success and merges in a status for each property of
      // attributePropertiesToCompare that differs.
      var resultStatus = ResultStatus.Success;

      // Each tuple gives a display name, a value getter, an incompatibility check run as (target,
      // source), and a flag that silences differences the check does not find incompatible. For
      // example, a source with Precision 10 and Scale 2 has 8 integer digits. A target with
      // Precision 8 and Scale 2 has only 6, so both the Precision row and the integer-digit row
      // report it as incompatible.
      foreach (var (propertyName, valueFunction, checkFunction, trimOnCompare) in attributePropertiesToCompare)
      {
        var sourcePropertyValue = valueFunction(sourceAttribute);
        var targetPropertyValue = valueFunction(targetAttribute);

        // The getters return boxed values, so Equals compares values, not references; equal
        // properties are skipped.
        if (!targetPropertyValue.Equals(sourcePropertyValue))
        {
          // An incompatible difference, such as a changed Type or a shorter target Length, gives a
          // warning when IgnoreTypeConflicts is set and aborts otherwise.
          if (checkFunction(targetAttribute, sourceAttribute))
          {
            if (importSettings.IgnoreTypeConflicts)
            {
              logger.WriteWarning(string.Format(Properties.Resources.AttributeCheckPropertiesNotEqual,
                      featureClassName, sourceAttribute.Name, propertyName,
                      sourcePropertyValue, targetPropertyValue));

              resultStatus = resultStatus.Merge(ResultStatus.Warning);
            }
            else
            {
              logger.WriteError(string.Format(Properties.Resources.AttributeCheckPropertiesNotCompatible,
                      featureClassName, sourceAttribute.Name, propertyName,
                      sourcePropertyValue, targetPropertyValue));

              resultStatus = resultStatus.Merge(ResultStatus.Abortion);
            }
          }
          else if (!trimOnCompare)
          {
            // A difference that is not incompatible, such as a longer target Length or any
            // Nullable difference (its check always returns false), is logged as a warning. Only
            // the integer-digit row has trimOnCompare set, so a harmless difference there is
            // silent.
            logger.WriteWarning(string.Format(Properties.Resources.AttributeCheckPropertiesNotEqual,
                    featureClassName, sourceAttribute.Name, propertyName,
                    sourcePropertyValue, targetPropertyValue));

            resultStatus = resultStatus.Merge(ResultStatus.Warning);
          }
        }
      }

      // With no differing property the result stays Success.
      return resultStatus;
    }
  }
}
