/*
 * Creates section-point features where wastewater sections meet allowed utility points at their
 * start or end. For each section, a handler resolves the from and to utility points. Each allowed
 * point that has no section point yet gets one. It is placed where the section crosses the outline
 * of the point's linked site polygon, or otherwise at a distance along the section taken from
 * settings or from the point's dimension. The new feature gets references to the point and the
 * section, a dated name, a designation built from those references, and a reference height from
 * the section's input or output level. Failures are logged and, when feedback is on, also shown in
 * a message box.
 */
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Logging;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.CH.Wastewater.Controllers;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Modules.Common;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  internal class SectionPointCreator
  {
    private readonly ILog logger;
    /// <summary>
    /// Shared settings singleton; it supplies the default distance for points placed along a
    /// section.
    /// </summary>
    private readonly WasteWaterSettings wwSettings;
    private readonly TBConnection connection;
    /// <summary>
    /// When true, errors are also shown to the user in a message box, not only logged.
    /// </summary>
    private readonly bool withFeedback;
    List<long> pointList = new List<long>();

    /// <summary>
    /// Only points of these feature classes receive a section point; CheckSectionPointAllowed skips
    /// every other class.
    /// </summary>
    string[] allowedFClasses = new string[] {
"WW_PO_DI_DISCHARGE",
"WW_PO_FI_FITTING",
"WW_PO_MA_MANHOLE",
"WW_PO_SC_SPEC_CONSTR",
"WW_PO_SI_SEEPAGE_INST",
"WW_PO_SW_SEWAGE_WORKS" };

    internal SectionPointCreator(ILog logInstance, TBConnection connection, bool withFeedback = false)
    {
      this.logger = logInstance;
      this.connection = connection;
      this.withFeedback = withFeedback;

      this.wwSettings = WasteWaterSettings.Instance; 
      // Settings are loaded from the connection's document only when the singleton reports them as
      // not yet loaded.
      if (!wwSettings.IsLoadSettings)
      {
        wwSettings.LoadSetting(this.connection.GetDocument());
      }
    }

    /// <summary>
    /// function to create the section point to a given section in FeatureList
    /// </summary>
    /// <param name="flSection"></param>
    internal void CreateSectionPointOnSection(FeatureList flSection)
    {
      if (flSection.Count > 0)
      {
        foreach (Feature f in flSection)
        {

          CreateSectionPointOnSection(f);


        }

      }
    }

    /// <summary>
    /// function to create the section point for a given section
    /// </summary>
    /// <param name="fSection"></param>
    internal void CreateSectionPointOnSection(Feature fSection)
    {
      if (fSection == null)
        return;

      // The handler tells which ends of the section are attached to utility points and resolves
      // those points.
      SectionFromToHandler sectionFromToHandler = new SectionFromToHandler(fSection, this.logger);

      if (sectionFromToHandler.IsUtilStartPoint)
      {
        UtilityPoint uPointFrom = sectionFromToHandler.GetUtilityPoint(SectionFromTo.From); //uPoint for the start/from point
        if (uPointFrom == null)
        {
          // A missing start point logs a warning and returns, so the end of this section is not
          // processed either.
          logger.WarnFormat(Resources.norlavan10009msg, fSection.FID, Resources.SectionPointCreatorBeginningWarnFormat);
          return;
        }

        // The existence check stops a second section point from being made for the same point and
        // section when this runs again.
        if (CheckSectionPointAllowed(uPointFrom.AttrFeature) && !CheckSectionPointExists(uPointFrom.AttrFeature, fSection.FID))
        {
          CreateSectionPoint(uPointFrom, fSection, SectionFromTo.From);
        }
      }
      if (sectionFromToHandler.IsUtilEndPoint)
      {
        UtilityPoint uPointTo = sectionFromToHandler.GetUtilityPoint(SectionFromTo.To); //uPoint for the endpoint/to point
        if (uPointTo == null)
        {
          logger.WarnFormat(Resources.norlavan10009msg, fSection.FID, Resources.SectionPointCreatorEndWarnFormat);
          return;
        }
        else
        {
          if (CheckSectionPointAllowed(uPointTo.AttrFeature) && !CheckSectionPointExists(uPointTo.AttrFeature, fSection.FID))
          {
            CreateSectionPoint(uPointTo, fSection, SectionFromTo.To);
          }
        }
      }
    }

    /// <summary>
    /// Places and inserts one section point for the given end of the section, or logs and reports
    /// an error when no location can be found.
    /// </summary>
    private void CreateSectionPoint(UtilityPoint point, Feature section, SectionFromTo fromOrTo)
    {
      Point spPoint = null;

      bool error = true;

      // A point linked to a site polygon gets its section point where the section crosses the site
      // outline; any other point is placed by distance.
      bool ptIsSite = IsExistsWwSiteForPoint(point, out Polygon spPolygon);

      if (ptIsSite == true)
      {
        error = CreateSectionPointIntersection(section, spPolygon, out spPoint);
      }
      else
      {
        error = CreateSectionPointDistance(section, point, fromOrTo == SectionFromTo.To, out spPoint);
      }

      // Both placement helpers return true on failure and leave spPoint null, so nothing is
      // inserted.
      if (error)
      {
        string errorTagDesignation = Resources.SectionPointCreatorCreateErrorTag;
        if (section != null)
        {
          errorTagDesignation = string.Format(Resources.SectionPointCreatorCreateErrorSectionFID, section.FID);
        }
        LogAndShowMessage(LogLevel.Error, string.Format(Resources.SectionPointCreatorCreateError, errorTagDesignation));
        return;
      }
      UtilityFeatureClass ufcSecPoint = UtilityFeatureClassFactory.GetInstance(connection.FeatureClasses.Get(LayerConstants.WwPoSeSectionP));
      UtilityFeature ufSecPoint = ufcSecPoint.Create();
      ufSecPoint.GeomFeature.Geometry = spPoint;
      // Both references must be set before the designation is built, because
      // GetSectionPointDesignation reads FID_FEATURE and FID_SECTION from this feature.
      ufSecPoint.AttrFeature.Attributes["FID_FEATURE"].Value = point.AttrFeature.FID;
      ufSecPoint.AttrFeature.Attributes["FID_SECTION"].Value = section.FID;
      ufSecPoint.AttrFeature.Attributes["NAME_NUMBER"].Value = GetSectionPointNameNumber(point.AttrFeature);

      string designation;
      SectionPointHandler.GetSectionPointDesignation(ufSecPoint.AttrFeature, out designation, fromOrTo);

      ufSecPoint.AttrFeature.Attributes["DESIGNATION"].Value = designation;
      ufSecPoint.AttrFeature.Attributes["DATE_CREATION"].Value = DateTime.Now;
      ufSecPoint.AttrFeature.Attributes["DATE_MODIFICATION"].Value = DateTime.Now;
      // The reference height comes from the section end the point sits at: INPUT_Z for the start
      // and OUTPUT_Z for the end.
      switch (fromOrTo)
      {
        case SectionFromTo.From:
          ufSecPoint.AttrFeature.Attributes["REF_Z"].Value = section.Attributes["INPUT_Z"].Value;
          break;
        case SectionFromTo.To:
          ufSecPoint.AttrFeature.Attributes["REF_Z"].Value = section.Attributes["OUTPUT_Z"].Value;
          break;
        default:
          break;
      }
      ufcSecPoint.InsertFeature(ufSecPoint);
    }

    private bool CreateSectionPointIntersection(Feature section, Polygon polygon, out Point returnPoint)
    {
      Point spPoint = null;

      returnPoint = spPoint;

      Section sec = new Section(section);

      Tolerance tol = Tolerance.Create(sec.UtilityFeatureClass.GeomFeatureClass.Tolerance);
      Autodesk.Map.IM.PlaneGeometry.Line2D lSec = sec.Geometry.ToLine2D();
      // lastAbscissa stays 0 here, so a crossing is accepted only when its abscissa along the
      // section is greater than zero.
      double lastAbscissa = 0;
      double abscissa = 0;
      Point2D p;
      // Only the outer ring of the site polygon is intersected; holes are ignored.
      Autodesk.Map.IM.PlaneGeometry.Line2D polyLine = polygon.ToPolygon2D().OuterRing;
      CalculateSectionPointOnLineAndPolygon(lSec, polyLine, tol, out p, out abscissa);
      if (!p.IsUndefined)
      {
        if (abscissa > lastAbscissa)
        {
          returnPoint = GeomFactory.Default.BuildGeometry(p) as Point;
          lastAbscissa = abscissa;
        }
      }

      // Returns true when no intersection is found, leaving returnPoint null, so the caller
      // reports an error.
      return returnPoint == null;
    }

    private void CalculateSectionPointOnLineAndPolygon(Autodesk.Map.IM.PlaneGeometry.Line2D line, Autodesk.Map.IM.PlaneGeometry.Line2D polygonLine, Tolerance tolerance, out Point2D intersectionPoint, out double abscissa)
    {
      abscissa = 0;
      intersectionPoint = Point2D.Undefined;
      // Among all crossings of the section with the ring, the one farthest along the section wins:
      // with crossings at abscissas 2.0 and 7.5, the point at 7.5 is returned. With no crossing,
      // or only one at abscissa 0, the point stays undefined.
      foreach (LineSegmentInteraction segmentInteraction in line.FindInteractions(polygonLine, tolerance))
      {
        double longestAbscissa = line.AbscissaOf(segmentInteraction.Location, tolerance);
        if (longestAbscissa > abscissa)
        {
          intersectionPoint = segmentInteraction.Location;
          abscissa = longestAbscissa;
        }
      }
    }

    /// <summary>
    /// Returns true (failure) only for a fitting without ID_TYPE; in every other case it returns
    /// false with the point built by the LRS section.
    /// </summary>
    private bool CreateSectionPointDistance(Feature section, UtilityPoint point, bool reverse, out Point returnPoint)
    {
      returnPoint = null;
      // Order of precedence: 0.4 is the start value, a positive settings value replaces it, and
      // for manholes and seepage installations a positive DIMENSION_1 replaces that in turn.
      double defaultDistance = 0.4; //Default wert
      if (wwSettings.CreateSecPointDefDist > 0.0)
      {
        defaultDistance = wwSettings.CreateSecPointDefDist;
      }

      if (point.AttrFeature.FeatureClass.Name.Equals(LayerConstants.WwPoMaManhole) ||
        point.AttrFeature.FeatureClass.Name.Equals(LayerConstants.WwPoSiSeepageInst))
      {

        if (!point.AttrFeature.Attributes["DIMENSION_1"].IsDBNull)
        {
          double dimension = point.AttrFeature.Attributes["DIMENSION_1"].ValueDouble;
          if (dimension > 0)
          {
            // DIMENSION_1 is halved and divided by 1000; for example, 1000 gives 0.5.
            defaultDistance = (dimension / 2.0) / 1000.0;
          }
        }
      }

      if (point.AttrFeature.FeatureClass.Name.Equals("WW_PO_FI_FITTING"))
      {
        // A fitting without ID_TYPE counts as a failure and gets no section point.
        if (point.AttrFeature.Attributes["ID_TYPE"].IsDBNull)
        {
          logger.WarnFormat(Resources.norlavan10004msg, point.AttrFeature.FID);
          return true;
        }
      }

      // LRS Section
      LrsSection lrsSec = new LrsSection(section, new Logging.LogWrapper(this.logger));

      // For the end point, the LRS section is reversed before the point is placed at
      // defaultDistance.
      if (reverse)
      {
        lrsSec.Reverse();
      }
      returnPoint = lrsSec.CreatePointOnSectionWithVirtual(defaultDistance);
      return false;

    }


    private bool CheckSectionPointExists(Feature fPoint, long fidSection)
    {
      long fidP = fPoint.FID;
      // The filter counts the existing section points that already link both this section and this
      // point.
      if (connection.FeatureClasses[LayerConstants.WwPoSeSectionP].GetFeatures("FID_SECTION = " + fidSection.ToString() + " and FID_FEATURE = " + fidP.ToString()).Count > 0)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    private bool CheckSectionPointAllowed(Feature fPoint)
    {

      if (allowedFClasses.Contains(fPoint.FeatureClass.Name))
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    private bool IsExistsWwSiteForPoint(UtilityPoint uPoint, out Polygon polygon)
    {
      polygon = null;
      // The site reference is read from the point's geometry feature, not its attribute feature.
      if (uPoint.GeomFeature.Attributes["FID_SITE"].IsDBNull)
      {
        return false;
      }
      long fidSite = uPoint.GeomFeature.Attributes["FID_SITE"].ValueLong;
      Feature fSite = connection.FeatureClasses[LayerConstants.WwSiSite].GetFeature(fidSite);
      if (fSite != null)
      {
        Polygon siteGeometry = fSite.Geometry as Polygon;
        if (siteGeometry != null)
        {
          // The site counts only when it is a polygon and its FID_FEATURE refers back to this same
          // point.
          if (fSite.Attributes["FID_FEATURE"].ValueLong.Equals(uPoint.AttrFeature.FID))
          {
            polygon = siteGeometry;
            return true;
          }
        }
      }
      return false;
    }

    private string GetSectionPointNameNumber(Feature feature)
    {
      // The name is the resource format filled with today's date as dd.MM.yyyy, so the passed
      // feature does not change the result.
      string retVal = String.Format(Properties.Resources.SectionPointCreatorSectionPointName, DateTime.Now.ToString("dd.MM.yyyy"));

      return retVal;
    }

    private void LogAndShowMessage(LogLevel logLevel, string message)
    {
      MessageBoxIcon messageBoxIcon = MessageBoxIcon.Information;

      switch (logLevel)
      {
        case LogLevel.Error:
          this.logger.Error(message);
          messageBoxIcon = MessageBoxIcon.Error;
          break;
        case LogLevel.Warn:
          this.logger.Warn(message);
          messageBoxIcon = MessageBoxIcon.Warning;
          break;
        case LogLevel.Info:
          this.logger.Info(message);
          messageBoxIcon = MessageBoxIcon.Information;
          break;
      }
      // The message box appears only when feedback is on; any exception it throws is swallowed
      // after the message has already been logged.
      if (withFeedback)
      {
        try
        {
          this.connection.GetDocument().ApplicationObject.MessageBox(message, Resources.genModulName, messageBoxIcon);
        }
        catch { }
      }
    }

  }
}
