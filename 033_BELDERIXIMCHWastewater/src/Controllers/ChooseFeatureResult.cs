namespace BELDERIX.IM.CH.Wastewater.Controllers
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Utilities;

  /// <summary>
  /// Class that represents the result of a feature choosing action, used to check if a feature choose is successful
  /// </summary>
  internal sealed class ChooseFeatureResult
  {
    /// <summary>
    /// The chosen utility features
    /// </summary>
    private readonly List<UtilityFeature> chosenUtilityFeatures = new List<UtilityFeature>();
    
    /// <summary>
    /// The allowed feature classes
    /// </summary>
    private readonly List<string> allowedFeatureClasses = new List<string>();

    /// <summary>
    ///   Initializes a new instance of the <see cref="ChooseFeatureResult" /> class.
    /// </summary>
    /// <param name="allowedFeatureClasses">The allowed feature classes</param>
    public ChooseFeatureResult(IEnumerable<string> allowedFeatureClasses)
    {
      // A null list leaves the allowed list empty, which means no feature class will ever pass
      // IsAllowedFeatureClass.
      if (allowedFeatureClasses != null)
      {
        this.allowedFeatureClasses.AddRange(allowedFeatureClasses);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the user has cancelled the choose action
    /// </summary>
    public bool HasUserCancelled { get; set; }

    /// <summary>
    /// Gets or sets the chosen feature
    /// </summary>
    public Feature ChosenFeature { get; set; }

    /// <summary>
    /// Gets or sets the chosen feature class
    /// </summary>
    public FeatureClass ChosenFeatureClass { get; set; }

    /// <summary>
    /// Gets or sets the chosen utility feature class
    /// </summary>
    public UtilityFeatureClass ChosenUtilityFeatureClass { get; set; }

    /// <summary>
    /// Gets the chosen utility features
    /// </summary>
    /// <remarks>Use AddChosenUtilityFeature to add features</remarks>
    public IEnumerable<UtilityFeature> ChosenUtilityFeatures => this.chosenUtilityFeatures;

    /// <summary>
    /// Gets or sets the chosen normal feature, used when ChosenUtilityFeatures has no features
    /// </summary>
    public Feature ChosenFidFeature { get; set; }

    /// <summary>
    /// Gets or sets the chosen normal feature class, used when ChosenUtilityFeatures has no features
    /// </summary>
    public FeatureClass ChosenFidFeatureClass { get; set; }

    /// <summary>
    /// Gets or sets the index of the first geometry point position
    /// </summary>
    public int FirstPointIndex { get; set; }
    
    /// <summary>
    /// Gets or sets the index of the second geometry point position
    /// </summary>
    public int SecondPointIndex { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the whole choice is valid
    /// </summary>
    public bool IsValidChoice { get; set; }

    /// <summary>
    /// Gets the first attribute fid of the utility features
    /// </summary>
    public long FirstAttributeFID
    {
      get
      {
        // A FID of 0 stands for "no attribute feature", both when nothing was chosen and when the
        // first utility feature has no AttrFeature.
        var feature = this.FirstAttributeFeatureFromUtilityFeatures();

        if (feature != null)
        {
          return feature.FID;
        }

        return 0;
      }
    }

    /// <summary>
    /// Gets the fid of the chosen feature
    /// </summary>
    /// <returns>First Attribute FID if this is no 0<br/>ChosenFidFeature if this is not null<br/>otherwise 0</returns>
    public long GetChoiceFeatureFID()
    {
      // The utility attribute feature takes priority, and ChosenFidFeature is only the fallback.
      // This relies on a real FID never being 0.
      var featureFid = this.FirstAttributeFID;
      
      if (featureFid != 0)
      {
        return featureFid;
      }

      if (this.ChosenFidFeature == null)
      {
        return 0;
      }
      
      return this.ChosenFidFeature.FID;
    }

    /// <summary>
    /// Is one of the feature classes an allowed feature class
    /// </summary>
    /// <returns>True if the chosen feature is an allowed feature</returns>
    public bool IsAllowedFeatureClass()
    {
      // Only the first utility feature's attribute class is checked, so the other chosen utility
      // features are not checked against the allowed list.
      return this.IsAllowedUtilityFeatureAtributeClass() || this.IsAllowedFidFeatureClass();
    }

    /// <summary>
    /// Checks if the chosen attribute feature class has the required class
    /// </summary>
    /// <returns>true if the chosen feature class is one of the allowed feature classes</returns>
    private bool IsAllowedFidFeatureClass()
    {
      // With no plain feature class chosen, this path cannot allow anything.
      if ((this.ChosenFidFeatureClass == null))
      {
        return false;
      }

      return this.allowedFeatureClasses.Contains(this.ChosenFidFeatureClass.Name);
    }

    /// <summary>
    /// Checks if the chosen attribute feature class has the required class
    /// </summary>
    /// <returns>true if the chosen feature class is one of the allowed feature classes</returns>
    private bool IsAllowedUtilityFeatureAtributeClass()
    {
      if ((this.chosenUtilityFeatures.Count == 0))
      {
        return false;
      }

      // The class name is matched exactly and case-sensitively, using List.Contains.
      return this.allowedFeatureClasses.Contains(this.GetFirstUtilityFeatureAttributeClassNameOrEmpty());
    }

    /// <summary>
    /// Gets the first chosen utility feature class name
    /// </summary>
    /// <returns>name of the feature class, Empty string if no feature is chosen</returns>
    private string GetFirstUtilityFeatureAttributeClassNameOrEmpty()
    {
      var utilityFeature = this.FirstAttributeFeatureFromUtilityFeatures();

      if (utilityFeature != null)
      {
        // This assumes that a non-null attribute feature always has a FeatureClass.
        return utilityFeature.FeatureClass.Name;
      }

      return string.Empty;
    }

    /// <summary>
    /// Returns the attribute feature of the first UtilityFeature in the utility features list
    /// </summary>
    /// <returns>attribute feature of the first <see cref="UtilityFeature"/>, otherwise null</returns>
    public Feature FirstAttributeFeatureFromUtilityFeatures()
    {
      // Only the first item in the list matters, so the order in which features are added decides
      // which FID and class are reported.
      var utilityFeature = this.chosenUtilityFeatures.FirstOrDefault();

      if (utilityFeature == null)
      {
        return null;
      }

      var attributeFeature = utilityFeature.AttrFeature;
      if (attributeFeature == null)
      {
        return null;
      }

      return attributeFeature;
    }

    /// <summary>
    /// Returns the geometry feature of the first UtilityFeature in the utility features list
    /// </summary>
    /// <returns>geometry feature of the first <see cref="UtilityFeature"/>, otherwise null</returns>
    public Feature FirstGeomFeatureFromUtilityFeatures()
    {
      var utilityFeature = this.chosenUtilityFeatures.FirstOrDefault();

      if (utilityFeature == null)
      {
        return null;
      }

      var geomFeature = utilityFeature.GeomFeature;
      if (geomFeature == null)
      {
        return null;
      }

      return geomFeature;
    }

    /// <summary>
    /// Gets the allowed feature classes
    /// </summary>
    public IEnumerable<string> AllowedFeatureClasses => this.allowedFeatureClasses;

    /// <summary>
    /// Method <b>AddChosenUtilityFeature</b> adds the utility feature <paramref name="toAddUtilityFeature"/> to the list of chosen utility features
    /// </summary>
    /// <param name="toAddUtilityFeature">The utility feature to add</param>
    public void AddChosenUtilityFeature(UtilityFeature toAddUtilityFeature)
    {
      // Null entries are silently skipped, so the list never contains null and FirstOrDefault
      // returns null only when the list is empty.
      if (toAddUtilityFeature == null)
      {
        return;
      }

      this.chosenUtilityFeatures.Add(toAddUtilityFeature);
    }
    
    /// <summary>
    /// Method <b>AddChosenUtilityFeature</b> adds the utility feature <paramref name="toAddUtilityFeatureRange"/> to the list of chosen utility features
    /// </summary>
    /// <param name="toAddUtilityFeatureRange">The utility feature to add</param>
    public void AddChosenUtilityFeature(IEnumerable<UtilityFeature> toAddUtilityFeatureRange)
    {
      if (toAddUtilityFeatureRange == null)
      {
        return;
      }

      // Each item goes through the single-item overload so that nulls inside the range are skipped
      // too. Duplicates are kept.
      foreach (UtilityFeature utilityFeature in toAddUtilityFeatureRange)
      {
        this.AddChosenUtilityFeature(utilityFeature);
      }
    }

    /// <summary>
    /// Gets a value indicating whether a utility feature class was chosen
    /// </summary>
    public bool HasChosenUtilityFeatureClass => this.ChosenUtilityFeatureClass != null;

    /// <summary>
    /// Gets a value indicating whether utility features were chosen
    /// </summary>
    public bool HasChosenUtilityFeatures => this.chosenUtilityFeatures.Count > 0;
    
    /// <summary>
    /// Gets a value indicating whether a normal feature was chosen
    /// </summary>
    public bool HasChosenFidFeature => this.ChosenFidFeature != null;

    /// <summary>
    /// Gets a value indicating whether a normal feature class was chosen
    /// </summary>
    public bool HasChosenFidFeatureClass => this.ChosenFidFeatureClass != null;

    /// <summary>
    /// Returns true when the result implementation is valid
    /// </summary>
    /// <returns>True when valid, otherwise false</returns>
    public bool IsValidResult()
    {
      // Cancel wins over every other flag, even when features were chosen.
      if (this.HasUserCancelled)
      {
        return false;
      }
      
      if (!this.IsValidChoice)
      {
        return false;
      }

      if (this.ChosenFeature == null)
      {
        return false;
      }
      
      if (this.ChosenFeatureClass == null)
      {
        return false;
      }

      // One of two complete pairs must exist: a utility class with at least one utility feature,
      // or a plain feature with its class. Only then is the class checked against the allowed
      // list.
      if ((this.ChosenUtilityFeatureClass != null && this.chosenUtilityFeatures.Count > 0) || (this.HasChosenFidFeature && this.HasChosenFidFeatureClass))
      {
        return this.IsAllowedFeatureClass();
      }

      return false;
    }
  }
}
