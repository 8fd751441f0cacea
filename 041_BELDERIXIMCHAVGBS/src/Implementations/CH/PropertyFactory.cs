#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS.Properties;
using BELDERIX.IM.CH.AVGBS.Serialization;

#endregion  // Using Directives

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
  /// <summary>
  /// Implementation for the object AVGBS_PROPERTY_FACTORY.
  /// The central property factory for CH.
  /// </summary>
  [Implementation( "CH" )]
  public class PropertyFactory
  {
    #region Public Constructors

    /// <summary>
    /// Constructor of the object AVGBS_PROPERTY_FACTORY.
    /// </summary>
    public PropertyFactory( TBConnection connection )
    {
      this.connection = connection;
    }
    #endregion  // Public Constructors
    public event PropertyExportedEventHandler PropertyExported;

    #region Protected Methods and Properties

    protected string LandcoveringDecode
    {
      get
      {
        return _landcoveringDecode;
      }
      set
      {
        _landcoveringDecode = value;
      }
    }

    protected AVGBS Avgbs
    {
      get
      {
        // The AVGBS instance is created lazily on first use and then reused for this factory.
        if (avgbs == null)
        {
          avgbs = AVGBSFactory.GetInstance( connection );
        }
        return avgbs;
      }
    }

    /// <summary>
    /// This threshold is used for intersection pieces in SQL and for summed areas in land cover and
    /// buildings. The default is 0.05.
    /// </summary>
    public double MinIntersArea
    {
      get
      {
        return _minIntersArea;
      }
      set
      {
        _minIntersArea = value;
      }
    }

    #endregion	// Protected Methods and Properties
    #region Public CH Methods

    /// <summary>
    /// This method returns the descriptions of all properties, depending on the given properties with the specializations. The results are
    /// put together to the good structure, which can only be serialized in a valid XML form. (AVGBS.xsd)
    /// </summary>
    /// <param name="properties">All properties with the specializations</param>
    /// <returns>A complex object of all proerty descriptions, which can be serialized</returns>
    public GB2AVGrundstuecksbeschrieb GetPropertyDescriptions( PropertyInfoList properties )
    {
      var propDescList = new List<Object>();
      // Every call replaces the collection, so results never carry over from an earlier call. The
      // instance keeps this state between the steps of one call.
      propertiesDescCollection = new PropertiesDescriptionCollection();
      // Only one GB2AVGrundstuecksbeschrieb is built per call, so its BID always ends in "1".
      var ret = new GB2AVGrundstuecksbeschrieb { BID = AVGBS.IdPrefix + AVGBS.IdPropertyDescPrefix + "1" };
      GetProperties( properties );
      // To make informations of the avgbs-objects more structured, we are now generate it in another way of sorted.      
      propDescList.AddRange( propertiesDescCollection.Parcels.Values.ToArray() );
      propDescList.AddRange( propertiesDescCollection.Dprs.Values.ToArray() );
      propDescList.AddRange( propertiesDescCollection.Mines.Values.ToArray() );

      propDescList.AddRange( propertiesDescCollection.Commentaries.Values.ToArray() );
      propDescList.AddRange( propertiesDescCollection.CommentariesToProperties.Values.ToArray() );

      propDescList.AddRange( propertiesDescCollection.Buildings.Values.ToArray() );
      propDescList.AddRange( propertiesDescCollection.BuildingsToProperties.Values.ToArray() );

      // This must run after GetProperties, because it only walks the Dprs and Mines that
      // GetProperties put into propertiesDescCollection. Called earlier, it would find no
      // relations.
      GetPropertyRelations( properties.Keys.ToList() );
      propDescList.AddRange( propertiesDescCollection.PropertiesToProperties.Values.ToArray() );

      // End of generating the avgbs-objects in correct order.

      ret.Items = propDescList.ToArray();
      return ret;
    } // End of the method GetPropertyDescriptions
    /// <summary>
    /// This method returns the descriptions of all properties, depending on the given properties with the specializations. The PropertiesDescriptionCollection object wich was created in this
    /// method will be given by parameters. So every avgbs-object is in a own list.
    /// This method is normaly used for the destination file of cadastral surveying status.
    /// </summary>
    /// <param name="properties">All properties with the specializations</param>
    /// <param name="propdescriptioncollection">The PropertiesDescriptionCollection object wich was created in this method</param>
    public void GetPropertyDescriptions( PropertyInfoList properties , out PropertiesDescriptionCollection propdescriptioncollection )
    {
      propertiesDescCollection = new PropertiesDescriptionCollection();
      // This does the same work as the other overload, but hands back the per-type dictionaries
      // instead of one flat item list.
      GetProperties( properties );
      GetPropertyRelations( properties.Keys.ToList() );

      propdescriptioncollection = propertiesDescCollection;
    }

    #endregion  // Public CH Methods
    #region Private Methods

    private void GetProperties( PropertyInfoList properties )
    {
      // The specialization builder runs first. Notes and buildings are added to the shared
      // collection after it, and the event is raised once per property only after all three are
      // done.
      foreach (PropertyInfo prop in properties.Values)
      {
        switch (prop.SpecializationType)
        {
          case PropertySpecType.Parcel:
            GetParcel( prop );
            break;
          case PropertySpecType.Dpr:
            GetDpr( prop );
            break;
          case PropertySpecType.Mine:
            GetMine( prop );
            break;
        }
        GetComments(prop);
        GetBuildings(prop);
        OnPropertyExported();
      }
    }

    private void GetParcel( PropertyInfo property )
    {
      var parcel = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft();
      parcel.TID = AVGBS.IdPrefix + property.FidProperty.ToString();
      parcel.GrundstueckArt = GB2AVGrundstuecksArtAV.Liegenschaft;
      parcel.GrundstueckArtSpecified = true;

      // Only parcels carry land cover. GetDpr and GetMine never set BodbdAnteil.
      parcel.BodbdAnteil = GetLandCovering( property );
      parcel.Gemeinde = new GB2AVGrundstuecksbeschriebLiegenschaftGemeinde();
      parcel.Gemeinde.GB2AVGemeinde = GetMunicipality( property );
      parcel.Nummer = new GB2AVGrundstuecksbeschriebLiegenschaftNummer();
      parcel.Nummer.GB2AVGrundstueckNummer = GetPropertyNumber( property );
      parcel.GBPlaene = GetMaps( property );
      parcel.Flurnamen = GetLocalNames( property );
      parcel.Flaechenmass = GetPropertyArea( property );
      parcel.FlaechenmassSpecified = true;

      // Dictionary.Add throws if the same PropertyInfo arrives twice.
      propertiesDescCollection.Parcels.Add( property , parcel );
    }

    private void GetDpr( PropertyInfo property )
    {
      var dpr = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche();
      dpr.TID = AVGBS.IdPrefix + property.FidProperty.ToString();
      // The type is mapped from TbPropertyTypeID, so an unmapped id throws here and ends the whole
      // export. Mines always get Bergwerk instead.
      dpr.GrundstueckArt = GetPropertyType( property.TbPropertyTypeID );
      dpr.GrundstueckArtSpecified = true;
      dpr.Gemeinde = new GB2AVGrundstuecksbeschriebFlaecheGemeinde();
      dpr.Gemeinde.GB2AVGemeinde = GetMunicipality( property );
      dpr.Nummer = new GB2AVGrundstuecksbeschriebFlaecheNummer();
      dpr.Nummer.GB2AVGrundstueckNummer = GetPropertyNumber( property );
      dpr.GBPlaene = GetMaps( property );
      dpr.Flurnamen = GetLocalNames( property );
      dpr.Flaechenmass = GetPropertyArea( property );
      dpr.FlaechenmassSpecified = true;

      propertiesDescCollection.Dprs.Add( property , dpr );
    }

    private void GetMine( PropertyInfo property )
    {
      var mine = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche();
      mine.TID = AVGBS.IdPrefix + property.FidProperty.ToString();
      mine.GrundstueckArt = GB2AVGrundstuecksArtAV.Bergwerk;
      mine.GrundstueckArtSpecified = true;
      mine.Gemeinde = new GB2AVGrundstuecksbeschriebFlaecheGemeinde();
      mine.Gemeinde.GB2AVGemeinde = GetMunicipality( property );
      mine.Nummer = new GB2AVGrundstuecksbeschriebFlaecheNummer();
      mine.Nummer.GB2AVGrundstueckNummer = GetPropertyNumber( property );
      mine.GBPlaene = GetMaps( property );
      mine.Flurnamen = GetLocalNames( property );
      mine.Flaechenmass = GetPropertyArea( property );
      mine.FlaechenmassSpecified = true;

      propertiesDescCollection.Mines.Add( property , mine );
    }

    /// <summary>
    /// This method returns the number of the property. In this country it is a combined number of a egid and a number.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>The number of the given property</returns>
    public GB2AVGrundstueckNummer GetPropertyNumber( PropertyInfo property )
    {
      return GetPropertyNumber(property.FidProperty);
    }

    /// <summary>
    /// This method returns the number of the property. In this country it is a combined number of a egid and a number.
    /// </summary>
    /// <param name="fidproperty">The fid of the desired property</param>
    /// <returns>The number of the given property</returns>
    public virtual GB2AVGrundstueckNummer GetPropertyNumber( long fidproperty )
    {
      var propnumber = new GB2AVGrundstueckNummer();

      using (Command cmd = new Command( "", connection ))
      {
        cmd.CommandText = "select p.EGRIS_EGRID, p.PROPERTY_NUMBER from LM_OW_PROPERTY p where p.FID  = :fid";

        cmd.Parameters.Add( new DataParameter( "fid", DbDataType.Int64 , fidproperty , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          // An unknown fid returns a number object with neither EGRID nor Nummer set.
          if (dr.Read())
          {
            // EGRID is set only when it is non-empty, so an empty value leaves the element out of
            // the output.
            if (!dr.IsDBNull(0) && !string.IsNullOrEmpty(dr.GetString(0)))
            {
              propnumber.EGRID = dr.GetString(0);
            }
            propnumber.Nummer = dr.GetString(1);
          }
        }
      }

      return propnumber;
    }

    /// <summary>
    /// This method return the area of the given property.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>The area of the given property</returns>
    protected virtual double GetPropertyArea( PropertyInfo property )
    {
      double area = 0;
      using (Command cmd = new Command( "", connection ))
      {
        // The surface table depends on the specialization type. For Dpr and Mine the table holds
        // the specialization surfaces themselves.
        cmd.CommandText = string.Format( "select nvl(s.AREA,0) from {0} s where s.FID = :fid", GetPropertySurfaceTable(property.SpecializationType) );

        cmd.Parameters.Add( new DataParameter( "fid", DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        // The areas of all specializations are summed first and rounded once at the end. A null
        // AREA counts as 0 because of nvl.
        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;

          using (DataReader dr = cmd.ExecuteReader())
          {
            if (dr.Read())
            {
              area = area + dr.GetDouble( 0 );
            }
          }
        }
      }
      // The sum is rounded to one decimal, with halves going away from zero. For example, 10.04 +
      // 2.21 = 12.25 becomes 12.3. A property with no specializations gets 0.
      return Math.Round( area , 1 , MidpointRounding.AwayFromZero );
    }

    /// <summary>
    /// This method returns the relations between the dprs and the properties. But the relation must be not in the PropertyInfo object with the specs, when these infos are combined. This is
    /// needed by services, where we must only export a part of the properties.
    /// </summary>
    /// <param name="fidproperties"></param>
    private void GetPropertyRelations( List<long> fidproperties )
    {
      List<PropertyRelation> proprel = new List<PropertyRelation>();
      // Parcels are never the child of a relation. Only Dprs and mines are checked for what they
      // lie on.
      foreach (PropertyInfo prop in propertiesDescCollection.Dprs.Keys)
      {
        proprel.AddRange( GetDprToPropertiesRelations( prop ) );
      }
      foreach (PropertyInfo prop in propertiesDescCollection.Mines.Keys)
      {
        proprel.AddRange( GetMineToPropertiesRelations( prop ) );
      }

      foreach (PropertyRelation p in proprel)
      {
        var key = BuildRelationKey( p.FidParentProperty , p.ChildProperty.FidProperty );
        // A relation is added only once per (parent, child) key, and only when both ends are in
        // the exported set. Overlaps with properties outside the export are dropped, so every REF
        // written points to a property whose description is also written. When a mine query
        // returns several rows for the same parent, only the first area is kept.
        if (!propertiesDescCollection.PropertiesToProperties.ContainsKey( key ) && fidproperties.Contains( p.ChildProperty.FidProperty ) && fidproperties.Contains( p.FidParentProperty ))
        {
          AddPropertyRelationToList( key , p );
        }

      }
    }

    /// <summary>
    /// This method returns the relation of the Dpr to all other properties.
    /// </summary>
    /// <param name="dpr">The Dpr to calculate the relations</param>
    /// <returns>This contains all propert relations to property and areas</returns>
    protected virtual List<PropertyRelation> GetDprToPropertiesRelations( PropertyInfo dpr )
    {
      var propertyRelation = new List<PropertyRelation>();
      using (Command cmd = new Command( "", connection ))
      {
        // A level 1 Dpr is matched against parcels through the intersection table, keeping only
        // pieces of at least MinIntersArea. Each piece is rounded to one decimal before it is
        // summed.
        if (dpr.DprLevel == 1)
        {
          cmd.CommandText =
              string.Format("select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA,1)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA >= :minarea and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY",
                  GetDprToParcelIntersTable( connection.Jobs.Selected ));

          cmd.Parameters.Add(new DataParameter("minarea", DbDataType.Float, MinIntersArea, System.Data.ParameterDirection.Input ));
        }
        else
        {

          // A Dpr above level 1 is matched against Dprs one level below that contain or cover it.
          // The decode treats a DPR_LEVEL of 0 or null as level 1. For example, a level 3 Dpr
          // looks for level 2 Dprs, and a level 2 Dpr looks for Dprs at level 0, 1 or null.
          cmd.CommandText =
            "select d.FID_OW_PROPERTY, nvl(sum(round(din.AREA,1)),0) INTERS_AREA from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE'" +
            "group by d.FID_OW_PROPERTY";

          // The bind value is the level the parent must have, one less than this Dpr's level.
          cmd.Parameters.Add( new DataParameter( "dprlevel" , DbDataType.Int64 , (dpr.DprLevel - 1) ,
            System.Data.ParameterDirection.Input ) );
        }

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        // The query runs once per specialization surface. The same parent can therefore appear
        // several times in the list, and the key check in GetPropertyRelations keeps only the
        // first.
        foreach (PropertySpecialization ps in dpr.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;

          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              propertyRelation.Add(CreatePropertyRelation(dr.GetInt64(0), dpr, dr.GetDouble(1)));
            }
          }
        }
      }
      return propertyRelation;
    }

    /// <summary>
    /// This method returns the relation of the Mine to all other properties.
    /// </summary>
    /// <param name="mine">The Mine to calculate the relations</param>
    /// <returns>List of relations of the mine</returns>
    protected virtual List<PropertyRelation> GetMineToPropertiesRelations( PropertyInfo mine )
    {
      var propertyRelation = new List<PropertyRelation>();
      using (Command cmd = new Command( "" , connection ))
      {
        // Mine overlaps are rounded to whole units, not to one decimal, and they are not grouped.
        // A parcel hit by several pieces yields several rows, and only the first one is kept as a
        // relation.
        cmd.CommandText =
          string.Format("select re.FID_OW_PROPERTY, round(i.AREA) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA >= :minarea and i.FID_PRIM = :fid" ,
          GetMineToParcelIntersTable( connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );
        // Parameters are bound by name, so the order of adding "fid" and "minarea" does not have
        // to follow the order in the SQL text.
        cmd.Parameters.Add( new DataParameter( "minarea" , DbDataType.Float , MinIntersArea , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in mine.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              propertyRelation.Add(CreatePropertyRelation(dr.GetInt64(0), mine, dr.GetDouble(1)));
            }
          }
        }
      }
      return propertyRelation;
    }

    protected PropertyRelation CreatePropertyRelation(long fidparentproperty, PropertyInfo childproperty, double area)
    {
      var propertyRelation = new PropertyRelation();
      propertyRelation.FidParentProperty = fidparentproperty;
      propertyRelation.ChildProperty = childproperty;
      propertyRelation.Area = area;
      return propertyRelation;
    }

    private void AddPropertyRelationToList(string key, PropertyRelation propertyrelation)
    {
      // flaeche points to the child (the Dpr or mine) and liegt_auf to the parent property that
      // the overlap lies on.
      var propertyrelationtoproperty = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil();
      propertyrelationtoproperty.TID = AVGBS.IdPrefix + key;
      propertyrelationtoproperty.flaeche = new RoleType { REF = AVGBS.IdPrefix + propertyrelation.ChildProperty.FidProperty.ToString() };
      propertyrelationtoproperty.liegt_auf = new RoleType { REF = AVGBS.IdPrefix + propertyrelation.FidParentProperty.ToString() };
      propertyrelationtoproperty.Flaechenmass = propertyrelation.Area;
      propertyrelationtoproperty.FlaechenmassSpecified = true;
      propertiesDescCollection.PropertiesToProperties.Add( key , propertyrelationtoproperty );
    }

    /// <summary>
    /// This method returns the landcovering of the given property with the description and the area.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>A list with all landcoverings in the property with the description and the area</returns>
    protected virtual GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering( PropertyInfo property )
    {
      var landCovering = new Dictionary<GB2AVBBArt , GB2AVGrundstuecksbeschriebBodbdAnteil>();
      using (Command cmd = new Command( "" , connection ))
      {
        // LandcoveringDecode is pasted into the SQL as a column expression and repeated in GROUP
        // BY. It must return integers that are valid GB2AVBBArt values, because the reader casts
        // the column straight to that enum.
        cmd.CommandText =
          String.Format(@"select {0} LC_TYPE, sum(i.AREA) AREA from {1} i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.FID_PRIM = :fid group by {0}" ,
            LandcoveringDecode, GetPropertyToLandcoverIntersTable( PropertySpecType.Parcel ,
              connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;

          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              var landcovertype = (GB2AVBBArt) dr.GetInt32( 0 );
              // The same land cover type can come from several specializations, so its areas are
              // added together instead of creating a second entry.
              if (landCovering.ContainsKey( landcovertype ))
              {
                landCovering[landcovertype].Flaechenmass = landCovering[landcovertype].Flaechenmass + dr.GetDouble( 1 );
              }
              else
              {
                // The enum member name is used as the description. Overriders can pass a
                // translated text to CreateLandcoverArea instead.
                landCovering.Add( landcovertype , CreateLandcoverArea( landcovertype , dr.GetDouble( 1 ) , Enum.GetName( typeof( GB2AVBBArt ) , landcovertype ) ) );
              }
            }
          }
        }
      }
      // The loop walks backwards because entries are removed while iterating. The threshold is
      // applied to the summed, unrounded area. For example, with MinIntersArea 0.05, the pieces
      // 0.02 and 0.04 sum to 0.06, which is kept and rounded to 0.1, while 0.04 alone would be
      // dropped.
      for ( int i = landCovering.Count - 1; i >= 0; i-- )
      {
        if (landCovering.ElementAt( i ).Value.Flaechenmass < MinIntersArea)
        {
          landCovering.Remove( landCovering.ElementAt( i ).Key );
        }
        else
        {
          landCovering.ElementAt( i ).Value.Flaechenmass = Math.Round( landCovering.ElementAt( i ).Value.Flaechenmass , 1 , MidpointRounding.AwayFromZero );
        }
      }
      // When nothing is left, null is returned so the land cover element is left out, not written
      // empty.
      return landCovering.Count == 0 ? null : landCovering.Values.ToArray();
    }

    /// <summary>
    /// This method returns a whole landcover object with type, area and description.
    /// </summary>
    /// <param name="type">The type of the landcover as enumeration</param>
    /// <param name="area">The area of the landcover in decimal</param>
    /// <param name="description">A description for the type (maybe it is a translation , otherwise it's the enumerationname).</param>
    /// <returns>A landcover object, which conains type, area and description.</returns>
    protected GB2AVGrundstuecksbeschriebBodbdAnteil CreateLandcoverArea( GB2AVBBArt type , double area , string description )
    {
      return new GB2AVGrundstuecksbeschriebBodbdAnteil { Art = type , Flaechenmass = area , ArtBezeichnung = description };
    }

    /// <summary>
    /// The method fills the commentaries and relations of the property
    /// </summary>
    /// <param name="property"></param>
    private void GetComments( PropertyInfo property )
    {
      var comments = new List<Comment>();
      comments.AddRange( GetDisputableBorderComments( property ) );
      comments.AddRange( GetControlPointComments( property ) );
      comments.AddRange( GetMonumentComments( property ) );
      comments.AddRange( GetCulvertWaterComments( property ) );
      comments.AddRange( GetOtherComments( property ) );

      #region Bereite Kommentare

      foreach (var comment in comments)
      {
        // A note linked to several properties is stored only once. Its link to the current
        // property is still added below.
        if (!propertiesDescCollection.Commentaries.ContainsKey( comment.FidComment ))
        {
          propertiesDescCollection.Commentaries.Add( comment.FidComment , comment.AvgbsComment );
        }

        // The key starts with the note fid and ends with the property fid. The building links use
        // the same key scheme, but in a different dictionary, so the two cannot clash.
        var relationKey = BuildRelationKey( comment.FidComment , property.FidProperty );

        if (!propertiesDescCollection.CommentariesToProperties.ContainsKey( relationKey ))
        {
          AddCommentRelationToList( relationKey , comment.FidComment , property.FidProperty );
        }
      }
      #endregion
    }

    /// <summary>
    /// The method returns all comments as avgbsComment object with no property relation
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    protected virtual List<Comment> GetDisputableBorderComments( PropertyInfo property )
    {
      var comments = new List<Comment>();
      using (Command cmd = new Command( "" , connection ))
      {
        // This only returns the property itself when its ID_VALIDITY is 3. The property fid then
        // serves as the note fid, so the note TID is the note prefix followed by the property fid.
        cmd.CommandText = string.Format("select p.FID from LM_OW_PROPERTY p, {0} s where p.FID = s.FID_OW_PROPERTY and p.ID_VALIDITY = 3 and s.FID = :fid" ,
          GetPropertySpecializationTable( property.SpecializationType ));

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          // FidSpecialization is bound here, not FidSurface, because this query joins the
          // specialization table directly.
          cmd.Parameters["fid"].Value = ps.FidSpecialization;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.StreitigeGrenze, null));
            }
          }
        }
      }
      return comments;
    }

    /// <summary>
    /// The method returns all comments as avgbsComment object with no property relation
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    protected virtual List<Comment> GetControlPointComments(PropertyInfo property)
    {
      var comments = new List<Comment>();
      using (Command cmd = new Command("", connection))
      {
        // Only control points with ID_CATEGORY 2 or 3 become notes. Their point number is used as
        // the note text.
        cmd.CommandText = string.Format("select cp.FID, cp.TB_POINTNUMBER from {0} i, LM_CP_PCP cp where cp.ID_CATEGORY in (2,3) and cp.FID = i.FID_SEC and i.FID_PRIM = :fid",
          GetPropertyToControlPointIntersTable(property.SpecializationType, connection.Jobs.Selected));

        cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.Lagefixpunkt, dr.GetString(1)));
            }
          }
        }
      }
      return comments;

    }

    /// <summary>
    /// The method returns all comments as avgbsComment object with no property relation
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    protected virtual List<Comment> GetMonumentComments( PropertyInfo property )
    {
      var comments = new List<Comment>();

      using (Command cmd = new Command( "" , connection ))
      {
        // Both parameters are kept as variables because the minarea one is removed again before
        // the line and point queries.
        var paraMinArea = new DataParameter( "minarea" , DbDataType.Float , MinIntersArea , System.Data.ParameterDirection.Input );
        var paraFidProp = new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input );

        cmd.Parameters.Add(paraMinArea);
        cmd.Parameters.Add(paraFidProp);

        // In this table the single object surface is FID_PRIM and the property surface is FID_SEC,
        // the reverse of the line and point tables below. Only surface pieces of at least
        // MinIntersArea count.
        cmd.CommandText = string.Format("select distinct so.FID from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where so.ID_TYPE in (24,38,40) and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and i.AREA >= :minarea and i.FID_SEC = :fid" ,
          GetSoSurfToPropertyIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.Naturdenkmal, null));
            }
          }
        }



        // The following line and point queries have no :minarea placeholder, so the parameter is
        // removed. The "fid" parameter stays bound and is reused.
        cmd.Parameters.Remove( paraMinArea );

        // Lines and points have no area, so every touching element counts. The same single object
        // may already have come from the surface query, and GetComments keeps just one note for
        // each fid.
        cmd.CommandText = string.Format("select distinct so.FID from {0} i, LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so where so.ID_TYPE in (24,38,40) and le.FID_SO_SINGLE_OBJECT = so.FID and le.FID = i.FID_SEC and i.FID_PRIM = :fid" ,
          GetPropertyToSoLineIntersTable( property.SpecializationType , connection.Jobs.Selected ) );
          
        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
             comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.Naturdenkmal, null));
            }
          }
        }


        cmd.CommandText = string.Format("select distinct so.FID from {0} i, LM_SO_POINT_ELEMENT pe, LM_SO_SINGLE_OBJECT so where so.ID_TYPE in (24,38,40) and pe.FID_SO_SINGLE_OBJECT = so.FID and pe.FID = i.FID_SEC and i.FID_PRIM = :fid" ,
          GetPropertyToSoPointIntersTable( property.SpecializationType , connection.Jobs.Selected ) );
          
        foreach (PropertySpecialization ps in property.Specializations)
        {
         cmd.Parameters["fid"].Value = ps.FidSurface;
         using (DataReader dr = cmd.ExecuteReader())
         {
            while (dr.Read())
            {
            comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.Naturdenkmal, null));
             }
          }
        }
      }
      return comments;
    }

    /// <summary>
    /// The method returns all comments as avgbsComment object with no property relation
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    protected virtual List<Comment> GetCulvertWaterComments( PropertyInfo property )
    {
      var comments = new List<Comment>();

      using (Command cmd = new Command( "" , connection ))
      {
        var paraMinArea = new DataParameter( "minarea" , DbDataType.Float , MinIntersArea , System.Data.ParameterDirection.Input );
        var paraFidProp = new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input );

        cmd.Parameters.Add(paraMinArea);
        cmd.Parameters.Add(paraFidProp);

        // The outer join (+) keeps a culvert that has no name row, in which case the note text is
        // null. This surface query has no distinct, so one object can return several rows.
        cmd.CommandText = string.Format("select so.FID, son.NAME_NUMBER from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son where so.ID_TYPE = 5 and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and so.FID = son.FID_SO_SINGLE_OBJECT (+) and i.AREA >= :minarea and i.FID_SEC = :fid" ,
          GetSoSurfToPropertyIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

       
       
        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, dr.GetString(1)));
            }
          }
        }
        // Only the line query follows, and it has no :minarea placeholder.
        cmd.Parameters.Remove(paraMinArea);

        cmd.CommandText = string.Format("select distinct so.FID, son.NAME_NUMBER from {0} i, LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son where so.ID_TYPE = 5 and le.FID_SO_SINGLE_OBJECT = so.FID and le.FID = i.FID_SEC and so.FID = son.FID_SO_SINGLE_OBJECT (+) and i.FID_PRIM = :fid" ,
          GetPropertyToSoLineIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
             comments.Add(CreateComment(dr.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, dr.GetString(1)));

            }
          }
        }
      }
      return comments;
    }

    /// <summary>
    /// The method returns all other comments as avgbsComment object with no relation
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    protected virtual List<Comment> GetOtherComments( PropertyInfo property )
    {
      // This is an extension point. Overriders add further note kinds here, and the base class
      // adds none.
      var comments = new List<Comment>();

      return comments;
    }

    /// <summary>
    /// This Method pasts the given object to a whole comment class.
    /// </summary>
    /// <param name="fidcomment">fid of the comment</param>
    /// <param name="commenttype">enumeration after the avgbs standard what kind of comment ist it</param>
    /// <param name="commentary">optional</param>
    /// <returns></returns>
    protected Comment CreateComment( long fidcomment , GB2AVGrundstuecksbeschriebAVBemerkungArt commenttype , string commentary )
    {
      Comment ret = new Comment();
      ret.FidComment = fidcomment;
      ret.AvgbsComment = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung();
      // Note TIDs carry the extra comment prefix, so a note fid that equals a property or building
      // fid still gets a different TID.
      ret.AvgbsComment.TID = AVGBS.IdPrefix + AVGBS.IdCommentPrefix + fidcomment.ToString();
      ret.AvgbsComment.Art = commenttype;
      // A null or empty text leaves Bemerkung unset, so the element is left out of the output.
      if (!string.IsNullOrEmpty( commentary ))
      {
        ret.AvgbsComment.Bemerkung = commentary;
      }
      return ret;

    }

    /// <summary>
    /// This Method generate a relation in the Dictonary for the comment relations.
    /// </summary>
    /// <param name="key">an unique key to prevent duplicate entries</param>
    /// <param name="fidcomment">fid of the comment</param>
    /// <param name="fidproperty">fid of the property</param>
    private void AddCommentRelationToList( string key , long fidcomment , long fidproperty )
    {
      var commentrelation = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck();
      commentrelation.TID =  AVGBS.IdPrefix + key;
      commentrelation.AVBemerkung = new RoleType { REF =  AVGBS.IdPrefix + AVGBS.IdCommentPrefix + fidcomment.ToString() };
      commentrelation.Grundstueck = new RoleType { REF = AVGBS.IdPrefix + fidproperty.ToString() };
      propertiesDescCollection.CommentariesToProperties.Add( key , commentrelation );

    }

    #region Gets Property Sepcific objects relating to a property e.g. localName, maps ...

    /// <summary>
    /// This method returns all local names of the property.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>A list of localnames of the given property</returns>
    protected virtual GB2AVFlurname[] GetLocalNames( PropertyInfo property )
    {
      var localnames = new Dictionary<string , GB2AVFlurname>();
      using (Command cmd = new Command( "" , connection ))
      {
        cmd.CommandText =
          String.Format( "select distinct ln.LN_NAME from {0} i, LM_LOCAL_NAME_TCEN tcen, LM_NA_LOCAL_NAME ln where i.FID_SEC = tcen.FID_TSUR and tcen.FID_CENTROID = ln.FID and i.AREA >= :minarea and i.FID_PRIM = :fid" ,
            GetPropertyToLocalNamesIntersTable( property.SpecializationType ,
              connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "minarea" , DbDataType.Float , MinIntersArea , System.Data.ParameterDirection.Input ) );
        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;

          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              // Names are deduplicated across all specializations by their exact text. Null is
              // returned when nothing is found, so the element is left out.
              if (!localnames.ContainsKey( dr.GetString( 0 ) ))
              {
                GB2AVFlurname localname = new GB2AVFlurname();
                localname.Name = dr.GetString( 0 );
                localnames.Add( localname.Name , localname );
              }
            }
          }
        }
      }
      return localnames.Count == 0 ? null : localnames.Values.ToArray();
    }

    /// <summary>
    /// This method returns the municipality of the given property.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>The municipality of the given property</returns>
    protected virtual GB2AVGemeinde GetMunicipality( PropertyInfo property )
    {
      var municipality = new GB2AVGemeinde();
      using (Command cmd = new Command( "" , connection ))
      {
        cmd.CommandText =
          String.Format( "select distinct m.NAME, m.FOSNR from {0} i, LM_MUNICIPALITY_TCEN tcen, LM_AD_MUNICIP_BOUNDARY mb, LM_AD_MUNICIPALITY m where i.FID_SEC = tcen.FID_TSUR and tcen.FID_CENTROID = mb.FID and mb.FID_AD_MUNICIPALITY = m.FID and i.AREA >= :minarea and i.FID_PRIM = :fid" ,
            GetPropertyToMunicipalityIntersTable( property.SpecializationType ,
              connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "minarea" , DbDataType.Float , MinIntersArea , System.Data.ParameterDirection.Input ) );
        // Only the first specialization is used, and an empty Specializations list throws here.
        // Only the first row read is used, so a property crossing several municipalities gets just
        // one of them.
        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , property.Specializations[0].FidSurface , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          if (dr.Read())
          {
            municipality.Name = dr.GetString( 0 );
            // A null FOSNR leaves BFSNr unset. The name is still taken.
            if (!dr.IsDBNull( 1 ))
            {
              municipality.BFSNr = dr.GetInt32( 1 ).ToString();
            }
          }
        }
      }
      return municipality;
    }

    /// <summary>
    /// This method returns the maps of the given property.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>The maps of the given property</returns>
    protected virtual GB2AVGBPlan[] GetMaps( PropertyInfo property )
    {
      var plans = new Dictionary<string , GB2AVGBPlan>();
      using (Command cmd = new Command( "" , connection ))
      {
        cmd.CommandText =
          String.Format( "select distinct p.PLAN_NUMBER, c.VALUE||nd.NUMBERND NUMBERND from {0} i, LM_PLAN_TCEN tcen, LM_PL_PLAN p, LM_PL_PLAN_GEOMETRY pg, LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD c where i.FID_SEC = tcen.FID_TSUR and tcen.FID_CENTROID = pg.FID and pg.FID_PL_PLAN = p.FID and p.FID_IDENTND = nd.FID and nd.ID_CANTON = c.ID and i.AREA >= :minarea and i.FID_PRIM = :fid" ,
            GetPropertyToMapIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "minarea" , DbDataType.Float , MinIntersArea , System.Data.ParameterDirection.Input ) );
        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;

          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              // Plans are deduplicated by plan number across specializations. NBIdent is the
              // canton VALUE joined directly with NUMBERND. Unlike the local names, an empty array
              // is returned here, not null.
              if (!plans.ContainsKey( dr.GetString( 0 ) ))
              {
                GB2AVGBPlan plan = new GB2AVGBPlan();
                plan.Nummer = dr.GetString( 0 );
                plan.NBIdent = dr.GetString( 1 );
                plans.Add( plan.Nummer , plan );
              }
            }
          }
        }
      }
      return plans.Values.ToArray();
    }

    #endregion

    #region Gets building information

    /// <summary>
    /// This method returns the buildings of the property with the partial areas combined with the buildings.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    private void GetBuildings( PropertyInfo property )
    {
      var buildings = new List<Building>();
      // The sources are checked in this order: land cover, then single objects, then projected
      // surfaces. When one building shows up in more than one source, the first source decides its
      // stored attributes and its partial area on this property.
      buildings.AddRange( GetLandcoverBuildings( property ) );
      buildings.AddRange( GetSingleObjectBuildings( property ) );
      buildings.AddRange( GetProjectedBuildings( property ) );

      #region Bereite Buildings


      foreach (var building in buildings)
      {
        // The number and addresses are queried only the first time a building is seen during this
        // export. A building spanning several properties is looked up once.
        if (!propertiesDescCollection.Buildings.ContainsKey( building.FidBuilding ))
        {
          building.AvgbsBuilding.Nummer = GetBuildingNumber( building.FidBuilding );
          building.AvgbsBuilding.Adresse = GetBuildingAdresses( building.FidBuilding );
          propertiesDescCollection.Buildings.Add( building.FidBuilding , building.AvgbsBuilding );
        }

        var relationKey = BuildRelationKey( building.FidBuilding , property.FidProperty );

        if (!propertiesDescCollection.BuildingsToProperties.ContainsKey( relationKey ))
        {
          AddBuildingRelationToList( relationKey , building.FidBuilding , property.FidProperty , building.PartialArea );
        }
      }
      #endregion

    }

    /// <summary>
    /// This method returns the buildings on the landcover of the property with the partial areas combined with the buildings.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>A list of buildings on the property with the partial areas</returns>
    protected virtual List<Building> GetLandcoverBuildings( PropertyInfo property )
    {
      var buildings = new Dictionary<long , Building>();
      using (Command cmd = new Command( "" , connection ))
      {
        // INTERS_AREA is the building's unrounded area on this property. BUILDING_AREA is the
        // building's whole land cover area, rounded to one decimal in SQL, or 0 when there is
        // none.
        cmd.CommandText = string.Format(@"select b.FID,  sum(i.AREA) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(tsur.AREA),1) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID" ,
            GetPropertyToLandcoverIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              long fid = dr.GetInt64(0);
              // Areas found through other specializations of the same property are added to the
              // existing entry. The EGID and total area are kept from the first row.
              if (buildings.ContainsKey( fid ))
              {
                buildings[fid].PartialArea = buildings[fid].PartialArea + dr.GetDouble( 1 );
              }
              else
              {
                string egid = null;

                if (!dr.IsDBNull( 2 ))
                {
                  egid = dr.GetInt64( 2 ).ToString();
                }
                buildings.Add( fid , CreateBuilding( fid , egid , false , false , dr.GetDouble( 3 ) , dr.GetDouble( 1 ) ) );
              }
            }
          }
        }
      }
      // Buildings whose summed area on the property is below MinIntersArea are dropped. The rest
      // are rounded to one decimal, with halves going away from zero. The loop walks backwards
      // because of the removal.
      for ( int i = buildings.Count - 1; i >= 0; i-- )
      {
        if (buildings.ElementAt( i ).Value.PartialArea < MinIntersArea)
        {
          buildings.Remove( buildings.ElementAt( i ).Key );
        }
        else
        {
          buildings.ElementAt( i ).Value.PartialArea = Math.Round( buildings.ElementAt( i ).Value.PartialArea , 1 , MidpointRounding.AwayFromZero );
        }
      }
      return buildings.Values.ToList();
    }

    /// <summary>
    /// This method returns the buildings on the single objects of the property with the partial areas combined with the buildings.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>A list of buildings on the property with the partial areas</returns>
    protected virtual List<Building> GetSingleObjectBuildings( PropertyInfo property )
    {
      var buildings = new Dictionary<long , Building>();
      using (Command cmd = new Command( "" , connection ))
      {
        // Grouping also by so.ID_TYPE means a building whose single objects have several types
        // gives several rows. Those rows are summed into one entry, and IS_UNDERGROUND is taken
        // from the first of them. The decode marks types 3, 10, 108 and 109 as underground.
        cmd.CommandText = string.Format(@"select b.FID, sum(i.AREA) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,108,1,109,1,0) IS_UNDERGROUND, nvl((select round(sum(se.AREA),1) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.FID_SEC = :fid group by b.FID, b.REGBL_EGID, so.ID_TYPE" ,
            GetSoSurfToPropertyIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              long fid = dr.GetInt64(0);
              if (buildings.ContainsKey( fid ))
              {
                buildings[fid].PartialArea = buildings[fid].PartialArea + dr.GetDouble( 1 );
              }
              else
              {
                string egid = null;

                if (!dr.IsDBNull( 2 ))
                {
                  egid = dr.GetInt64( 2 ).ToString();
                }
                buildings.Add( fid , CreateBuilding( fid , egid , false , dr.GetBoolean( 3 ) , dr.GetDouble( 4 ) , dr.GetDouble( 1 ) ) );
              }
            }
          }
        }
      }
      for ( int i = buildings.Count - 1; i >= 0; i-- )
      {
        if (buildings.ElementAt( i ).Value.PartialArea < MinIntersArea)
        {
          buildings.Remove( buildings.ElementAt( i ).Key );
        }
        else
        {
          buildings.ElementAt( i ).Value.PartialArea = Math.Round( buildings.ElementAt( i ).Value.PartialArea , 1 , MidpointRounding.AwayFromZero );
        }
      }
      return buildings.Values.ToList();
    }

    /// <summary>
    /// This method returns the buildings on the projected surfaces of the property with the partial areas combined with the buildings.
    /// </summary>
    /// <param name="property">The PropertyInfo object which contains all needed parameters of the desired property</param>
    /// <returns>A list of buildings on the property with the partial areas</returns>
    protected virtual List<Building> GetProjectedBuildings( PropertyInfo property )
    {
      var buildings = new Dictionary<long , Building>();
      using (Command cmd = new Command( "" , connection ))
      {
        cmd.CommandText = string.Format(@"select b.FID,  sum(i.AREA) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(sp.AREA),1) from LM_PA_SURFACE_PROJ sp where sp.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_PA_SURFACE_PROJ sp, LM_BU_BUILDING b where b.FID = sp.FID_BU_BUILDING and sp.FID = i.FID_SEC and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID" ,
            GetPropertyToSurfProjIntersTable( property.SpecializationType , connection.Jobs.Selected ) );

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , System.Data.ParameterDirection.Input ) );

        foreach (PropertySpecialization ps in property.Specializations)
        {
          cmd.Parameters["fid"].Value = ps.FidSurface;
          using (DataReader dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              long fid = dr.GetInt64(0);
              if (buildings.ContainsKey( fid ))
              {
                buildings[fid].PartialArea = buildings[fid].PartialArea + dr.GetDouble( 1 );
              }
              else
              {
                string egid = null;

                if (!dr.IsDBNull( 2 ))
                {
                  egid = dr.GetInt64( 2 ).ToString();
                }
                // Only buildings found through projected surfaces are marked as projected. Their
                // total area comes only from the projection surfaces.
                buildings.Add( fid , CreateBuilding( fid , egid , true , false , dr.GetDouble( 3 ) , dr.GetDouble( 1 ) ) );
              }
            }
          }
        }
      }

      for ( int i = buildings.Count - 1; i >= 0; i-- )
      {
        if (buildings.ElementAt( i ).Value.PartialArea < MinIntersArea)
        {
          buildings.Remove( buildings.ElementAt( i ).Key );
        }
        else
        {
          buildings.ElementAt( i ).Value.PartialArea = Math.Round( buildings.ElementAt( i ).Value.PartialArea , 1 , MidpointRounding.AwayFromZero );
        }
      }

      return buildings.Values.ToList();
    }

    /// <summary>
    /// This method returns the number of the given building.
    /// </summary>
    /// <param name="fidbuilding">The fid of the desired building</param>
    /// <returns>The number of the given building</returns>
    protected virtual string GetBuildingNumber( long fidbuilding )
    {
      string number = null;
      using (Command cmd = new Command( "" , connection ))
      {
        // When several insurance records exist, the one with the highest fid is read first and
        // taken.
        cmd.CommandText = @"select bi.INSURANCE_NUMBER from LM_BU_BUILDING_INSURANCE bi, LM_BU_BUILD_BUILD_INSUR bbi where bi.FID = bbi.FID_BU_BUILDING_INSURANCE and bbi.FID_BU_BUILDING = :fid order by bi.FID desc";

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , fidbuilding , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          if (dr.Read())
          {
            number = dr.GetString( 0 );
          }
        }
      }
      return number;
    }

    /// <summary>
    /// This method creates a Building object.
    /// </summary>
    /// <param name="fidbuilding">The fid of the building</param>
    /// <param name="egid">The egid of the building</param>
    /// <param name="isprojected">Attribute wheter the building is projected or not</param>
    /// <param name="isunderground">Attribute wheter the building is below the earth or not</param>
    /// <param name="area">The area of the building</param>
    /// <param name="partialarea">The partial area on the property</param>
    /// <returns>An object with type "Building"</returns>
    protected Building CreateBuilding( long fidbuilding , string egid , bool isprojected , bool isunderground , double area , double partialarea )
    {
      Building b = new Building();
      b.FidBuilding = fidbuilding;
      b.PartialArea = partialarea;
      b.AvgbsBuilding = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude();
      b.AvgbsBuilding.TID = AVGBS.IdPrefix + fidbuilding.ToString();
      if (!string.IsNullOrEmpty( egid ))
      {
        b.AvgbsBuilding.GWR_EGID = egid;
      }
      b.AvgbsBuilding.istProjektiert = isprojected;
      b.AvgbsBuilding.istUnterirdisch = isunderground;
      // Flaechenmass is the building's total area. Its share on one property goes into the
      // building link instead.
      b.AvgbsBuilding.Flaechenmass = area;
      return b;

    }

    /// <summary>
    /// This mehtod adds the relation between the the building and the property.
    /// </summary>
    /// <param name="key">an unique key to prevent duplicate entries</param>
    /// <param name="fidbuilding">The fid of the building</param>
    /// <param name="fidproperty">The fid of the property</param>
    /// <param name="area">The part of the building on the given property</param>    
    private void AddBuildingRelationToList( string key , long fidbuilding , long fidproperty , double area )
    {
      var buildingrelationtoproperty = new GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude();
      buildingrelationtoproperty.TID =  AVGBS.IdPrefix + key ;
      buildingrelationtoproperty.Flaechenmass = area;
      buildingrelationtoproperty.Gebaeude = new RoleType { REF = AVGBS.IdPrefix + fidbuilding.ToString() };
      buildingrelationtoproperty.Grundstueck = new RoleType { REF = AVGBS.IdPrefix + fidproperty.ToString() };
      propertiesDescCollection.BuildingsToProperties.Add( key , buildingrelationtoproperty );
    }

    /// <summary>
    /// This method returns the addresses of the given building.
    /// </summary>
    /// <param name="fidbuilding">The fid of the desired building</param>
    /// <returns>The addresses of the given building</returns>
    protected virtual GB2AVGebaeudeeingangAdresse[] GetBuildingAdresses( long fidbuilding )
    {
      var addresses = new List<GB2AVGebaeudeeingangAdresse>();
      using (Command cmd = new Command( "" , connection ))
      {
        // Each entrance becomes one address. A building without entrances returns null, so Adresse
        // is left out.
        cmd.CommandText = "select he.FID, he.FID_LO_LOCATION, he.HOUSE_NUMBER, he.REGBL_EDID, he.REGBL_EGID from LM_BU_HOUSE_ENTRANCE he where he.FID_BU_BUILDING = :fid";

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , fidbuilding , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          while (dr.Read())
          {
            GB2AVGebaeudeeingangAdresse adress = new GB2AVGebaeudeeingangAdresse();
            adress.Hausnummer = dr.GetString( 2 );
            // A null EDID or EGID leaves the value unset.
            if (!dr.IsDBNull( 3 ))
            {
              adress.GWR_EDID = dr.GetInt32( 3 ).ToString();
            }
            if (!dr.IsDBNull( 4 ))
            {
              adress.GWR_EGID = dr.GetInt32( 4 ).ToString();
            }
            adress.GebaeudeBezeichnung = GetBuildingDescription( dr.GetInt64( 0 ) );
            // The location lookup is skipped when the entrance has no location. The locality
            // lookup always runs, keyed on the entrance fid.
            if (!dr.IsDBNull( 1 ))
            {
              GetBuildingLocalisation( ref adress , dr.GetInt64( 1 ) );
            }
            GetBuildingLocality( ref adress , dr.GetInt64( 0 ) );
            addresses.Add( adress );
          }
        }
      }
      return addresses.Count == 0 ? null : addresses.ToArray();
    }

    /// <summary>
    /// This method returns the building description of an address, what in switzerland should create no confusion. But in germany it means the eea, which is different to the eingang identification.
    /// </summary>
    /// <param name="fidentrance">The fid of the building entrance</param>    
    /// <returns>The building description</returns>
    protected virtual string GetBuildingDescription( long fidentrance )
    {
      string description = null;
      using (Command cmd = new Command( "" , connection ))
      {
        cmd.CommandText = "select TEXT from LM_BU_HOUSE_NAME where FID_BU_HOUSE_ENTRANCE = :fid";

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , fidentrance , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          if (dr.Read())
          {
            description = dr.GetString( 0 );
          }
        }
      }
      return description;
    }

    /// <summary>
    /// This method returns the localisation, in this country a named area, for the given building.
    /// </summary>
    /// <param name="buildingadress">The avgbs-AVGebaeudeEingang-object</param>
    /// <param name="fidlocalisation">The fid of the localisation</param>    
    protected virtual void GetBuildingLocalisation( ref GB2AVGebaeudeeingangAdresse buildingadress , long fidlocalisation )
    {
      using (Command cmd = new Command( "" , connection ))
      {
        // Names in the current language or with no language are accepted. Only the first row is
        // taken, so when both exist, which one wins depends on the database's row order.
        cmd.CommandText = String.Format("select ln.LOCATION_NAME from LM_LO_LOCATION l, LM_LO_LOCATION_NAME ln where l.ID_TYPE = 6 and ln.FID_LO_LOCATION = l.FID and (ln.ID_LANGUAGE = {0} or ln.ID_LANGUAGE is null)and l.FID = :fid" , Avgbs.GetCurrentLanguageId().ToString());
        // When the language is ignored, the query is replaced with one that has no language
        // filter.
        if (Avgbs.IgnoreLanguage()) 
          cmd.CommandText = "select ln.LOCATION_NAME from LM_LO_LOCATION l, LM_LO_LOCATION_NAME ln where l.ID_TYPE = 6 and ln.FID_LO_LOCATION = l.FID and l.FID = :fid";

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , fidlocalisation , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          if (dr.Read())
          {
            buildingadress.BenanntesGebiet = dr.GetString( 0 );
          }
        }
        // The same location fid is used again. Locations of type 6 fill BenanntesGebiet, and every
        // other type, including null, fills Strasse. The "fid" parameter is still bound from the
        // first query.
        cmd.CommandText = string.Format("select ln.LOCATION_NAME from LM_LO_LOCATION l, LM_LO_LOCATION_NAME ln where (l.ID_TYPE <> 6 or l.ID_TYPE is null) and ln.FID_LO_LOCATION = l.FID and (ln.ID_LANGUAGE = {0} or ln.ID_LANGUAGE is null)and l.FID = :fid" , Avgbs.GetCurrentLanguageId().ToString());
        if (Avgbs.IgnoreLanguage())
          cmd.CommandText = "select ln.LOCATION_NAME from LM_LO_LOCATION l, LM_LO_LOCATION_NAME ln where (l.ID_TYPE <> 6 or l.ID_TYPE is null) and ln.FID_LO_LOCATION = l.FID and l.FID = :fid";
          
        using (DataReader dr = cmd.ExecuteReader())
        {
          if (dr.Read())
          {
            buildingadress.Strasse = dr.GetString( 0 );
          }
        }
      }
    }

    /// <summary>
    /// This method returns the locality for the given building.
    /// </summary>
    /// <param name="buildingadress">The avgbs-AVGebaeudeEingang-object</param>
    /// <param name="fidentrance">The fid of the building entrance</param>
    protected virtual void GetBuildingLocality( ref GB2AVGebaeudeeingangAdresse buildingadress , long fidentrance )
    {
      using (Command cmd = new Command( "" , connection ))
      {
        cmd.CommandText = String.Format("select n.NPA, n.ADDITIONAL_NUMBER, ln.TEXT from {0} i, LM_LO_NPA6 n, LM_LO_LOCALITY_NAME ln where i.FID_PRIM = n.FID and n.FID_LO_LOCALITY = ln.FID_LO_LOCALITY and (ln.ID_LANGUAGE = {1} or ln.ID_LANGUAGE is null) and i.FID_SEC = :fid" ,
            GetEntranceToLocalityIntersTable( connection.Jobs.Selected ), Avgbs.GetCurrentLanguageId().ToString());
        // This reads the field, not the property. The field was set on the line above, because
        // Avgbs.GetCurrentLanguageId() in the format arguments initialises it first. Moving this
        // check above that line would leave the field null.
        if (avgbs.IgnoreLanguage()) 
          cmd.CommandText = String.Format("select n.NPA, n.ADDITIONAL_NUMBER, ln.TEXT from {0} i, LM_LO_NPA6 n, LM_LO_LOCALITY_NAME ln where i.FID_PRIM = n.FID and n.FID_LO_LOCALITY = ln.FID_LO_LOCALITY and i.FID_SEC = :fid" ,
            GetEntranceToLocalityIntersTable(connection.Jobs.Selected));

        cmd.Parameters.Add( new DataParameter( "fid" , DbDataType.Int64 , fidentrance , System.Data.ParameterDirection.Input ) );

        using (DataReader dr = cmd.ExecuteReader())
        {
          if (dr.Read())
          {
            // Only the first matching locality is used. A null ADDITIONAL_NUMBER leaves
            // PlzZusatzziffern unset.
            buildingadress.PLZ = dr.GetInt32( 0 ).ToString();
            if (!dr.IsDBNull( 1 ))
            {
              buildingadress.PlzZusatzziffern = dr.GetInt32( 1 ).ToString();
            }
            buildingadress.Ortschaft = dr.GetString( 2 );
          }
        }
      }
    }

    #endregion

    protected static string BuildRelationKey( long fidfrom , long fidto )
    {
      // Each fid is left-padded with zeros to 10 digits before the two are joined, so every pair
      // gives a 20-character key. For example, fids 42 and 7 give "0000000042" + "0000000007" =
      // "00000000420000000007". The same key prefixed with AVGBS.IdPrefix becomes the TID of the
      // relation object.
      return fidfrom.ToString().PadLeft( 10 , '0' ) + fidto.ToString().PadLeft( 10 , '0' );
    }

    public static GB2AVGrundstuecksArtAV GetPropertyType(int id)
    {
      // Every type id that is not listed, including 0, throws, and this stops the export of the
      // whole property list.
      switch (id)
      {
        case 1:
        case 2:
        case 10:
        case 11:
        case 12:
        case 13:
        case 14:
          return GB2AVGrundstuecksArtAV.Liegenschaft;
        case 3:
          return GB2AVGrundstuecksArtAV.SelbstRechtBaurecht;
        case 4:
          return GB2AVGrundstuecksArtAV.SelbstRechtQuellenrecht;
        case 5:
        case 6:
        case 7:
        case 15:
        case 16:
        case 17:
        case 18:
        case 19:
          return GB2AVGrundstuecksArtAV.SelbstRechtweitere;
        case 9:
          return GB2AVGrundstuecksArtAV.SelbstRechtKonzessionsrecht;
        case 8:
          return GB2AVGrundstuecksArtAV.Bergwerk;
        default:
          throw new ApplicationException(string.Format(Resources.UnsupportedPropertyType, id.ToString()));
      }
    }

    /// <summary>
    /// This method returns the id of the current language for the dataset.
    /// </summary>
    /// <returns>The id of the language</returns>
    [Obsolete("Using from AVGBS Object the Method GetCurrentLanguageId")]
    public static int GetCurrentLanguageId()
    {
      // The id depends on the thread's current culture. Any language not listed maps to 1.
      switch (System.Globalization.CultureInfo.CurrentCulture.ThreeLetterISOLanguageName)
      {
        case "deu":
          return 2;
        case "fra":
          return 3;
        case "ita":
          return 4;
        case "roh":
          return 5;
        case "eng":
          return 6;
        default:
          return 1;
      }
    }

    #endregion  // Private Methods
    #region Public JOB Methods

    /// <summary>
    /// This method returns the property specialization table for the given specialization type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <returns>The property specialization table</returns>
    public static string GetPropertySpecializationTable( PropertySpecType type )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return @"LM_OW_REAL_ESTATE";
        case PropertySpecType.Dpr:
          return @"LM_OW_DPR";
        case PropertySpecType.Mine:
          return @"LM_OW_MINE";
        default:
          // Null for an unknown type would leave "{0}" empty in the formatted SQL.
          return null;
      }
    }

    /// <summary>
    /// This method returns the property surface table for the given specialization type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <returns>The property surface table</returns>
    public static string GetPropertySurfaceTable(PropertySpecType type)
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return @"LM_REAL_ESTATE_TSUR";
        case PropertySpecType.Dpr:
          return @"LM_OW_DPR";
        case PropertySpecType.Mine:
          return @"LM_OW_MINE";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the mine to parcel intersection table for the given job type.
    /// </summary>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The mine to parcel intersection table</returns>
    public static string GetMineToParcelIntersTable( Job job )
    {
      // Job ID 1 selects the LM_IS_ intersection tables, and any other job selects LM_IP_. The
      // same rule is used by every table method below that takes a job.
      if (job.ID == 1)
      {
        return @"LM_IS_MINE_ESTATE";
      }
      else
      {
        return @"LM_IP_MINE_ESTATE";
      }
    }

    /// <summary>
    /// This method returns the dpr to parcel intersection table for the given job type.
    /// </summary>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The dpr to parcel intersection table</returns>
    public static string GetDprToParcelIntersTable( Job job )
    {
      if (job.ID == 1)
      {
        return @"LM_IS_DPR_ESTATE";
      }
      else
      {
        return @"LM_IP_DPR_ESTATE";
      }
    }

    /// <summary>
    /// This method returns the property to local name intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to local name intersection table</returns>
    public static string GetPropertyToLocalNamesIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_LOCALNA" : @"LM_IP_ESTATE_LOCALNA";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_LOCALNA" : @"LM_IP_DPR_LOCALNA";
        case PropertySpecType.Mine:
          return job.ID == 1 ? @"LM_IS_MINE_LOCALNA" : @"LM_IP_MINE_LOCALNA";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the property to municipality intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to municipality intersection table</returns>
    public static string GetPropertyToMunicipalityIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_MUNICIP" : @"LM_IP_ESTATE_MUNICIP";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_MUNICIP" : @"LM_IP_DPR_MUNICIP";
        case PropertySpecType.Mine:
          return job.ID == 1 ? @"LM_IS_MINE_MUNICIP" : @"LM_IP_MINE_MUNICIP";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the property to map intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to map intersection table</returns>
    public static string GetPropertyToMapIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_PLAN" : @"LM_IP_ESTATE_PLAN";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_PLAN" : @"LM_IP_DPR_PLAN";
        case PropertySpecType.Mine:
          return job.ID == 1 ? @"LM_IS_MINE_PLAN" : @"LM_IP_MINE_PLAN";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the property to landcover intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to landcover intersection table</returns>
    public static string GetPropertyToLandcoverIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_SURFACE" : @"LM_IP_ESTATE_SURFACE";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_SURFACE" : @"LM_IP_DPR_SURFACE";
        case PropertySpecType.Mine:
          return job.ID == 1 ? @"LM_IS_MINE_SURFACE" : @"LM_IP_MINE_SURFACE";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the entrance to locality intersection table for the given job type.
    /// </summary>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The entrance to locality intersection table</returns>
    public static string GetEntranceToLocalityIntersTable( Job job )
    {
      if (job.ID == 1)
      {
        return @"LM_IS_NPA6_HOUSE";
      }
      else
      {
        return @"LM_IP_NPA6_HOUSE";
      }
    }

    /// <summary>
    /// This method returns the property to control point intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to control point intersection table</returns>
    public static string GetPropertyToControlPointIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_PCP" : @"LM_IP_ESTATE_PCP";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_PCP" : @"LM_IP_DPR_PCP";
        case PropertySpecType.Mine:
          return job.ID == 1 ? @"LM_IS_MINE_PCP" : @"LM_IP_MINE_PCP";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the so surface to property intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The so surface to property intersection table</returns>
    public static string GetSoSurfToPropertyIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_SO_SURF_ESTATE" : @"LM_IP_SO_SURF_ESTATE";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_SO_SURF_DPR" : @"LM_IP_SO_SURF_DPR";
        case PropertySpecType.Mine:
          return job.ID == 1 ? @"LM_IS_SO_SURF_MINE" : @"LM_IP_SO_SURF_MINE";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the property to so line intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to so line intersection table</returns>
    public static string GetPropertyToSoLineIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_SO_LINE" : @"LM_IP_ESTATE_SO_LINE";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_SO_LINE" : @"LM_IP_DPR_SO_LINE";
        case PropertySpecType.Mine:
          // The mine line table is always the LM_IS_ one, whatever the job.
          return @"LM_IS_MINE_SO_LINE";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the property to so point intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to so point intersection table</returns>
    public static string GetPropertyToSoPointIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_SO_POIN" : @"LM_IP_ESTATE_SO_POIN";
        case PropertySpecType.Dpr:
          return job.ID == 1 ? @"LM_IS_DPR_SO_POIN" : @"LM_IP_DPR_SO_POIN";
        case PropertySpecType.Mine:
          // The mine point table is always the LM_IS_ one, whatever the job.
          return @"LM_IS_MINE_SO_POIN";
        default:
          return null;
      }
    }

    /// <summary>
    /// This method returns the property to surface projection intersection table for the given specialization type and job type.
    /// </summary>
    /// <param name="type">The specialization type of the property</param>
    /// <param name="job">The job of the intersection</param>
    /// <returns>The property to surface projection intersection table</returns>
    public static string GetPropertyToSurfProjIntersTable( PropertySpecType type , Job job )
    {
      switch (type)
      {
        case PropertySpecType.Parcel:
          return job.ID == 1 ? @"LM_IS_ESTATE_SURF_PR" : @"LM_IP_ESTATE_SURF_PR";
        case PropertySpecType.Dpr:
          // For Dprs and mines, the surface projection table is always the LM_IS_ one, whatever
          // the job.
          return @"LM_IS_DPR_SURF_PR";
        case PropertySpecType.Mine:
          return @"LM_IS_MINE_SURF_PR";
        default:
          return null;
      }
    }

    #endregion  // Public JOB Methods
    #region Private Member Variables

    private AVGBS avgbs;
    protected TBConnection connection;
    protected PropertiesDescriptionCollection propertiesDescCollection;
    /// <summary>
    /// This is the default minimum overlap area. Pieces or sums below it are ignored.
    /// </summary>
    private double _minIntersArea = 0.05;
    private string _landcoveringDecode = "decode(s.ID_LC_TYPE,2,0,3,0,4,0,5,0,6,0,7,0,8,0,9,0,10,0,65,0,11,1,12,1,13,1,14,1,66,1,67,1,68,1,69,1,70,1,15,2,16,3,17,4,18,5,19,6,60,6,61,6,20,7,21,7,22,7,23,7,24,7,25,7,26,7,55,7,78,7,27,8,28,8,29,8,30,9,31,10,56,10,32,11,33,11,34,11,35,11,79,11,36,12,71,12,74,12,37,13,38,13,39,13,80,13,40,14,41,15,57,15,72,15,73,15,82,15,42,16,43,17,58,18,59,19,44,20,45,20,46,20,47,21,48,22,49,23,64,23,77,23,50,24,51,24,52,24,53,24,75,24,81,24,25)";

    #endregion	// Private Member Variables
    private void OnPropertyExported()
    {
      // The null check avoids invoking the event when nobody is subscribed.
      if (PropertyExported != null)
      {
        PropertyExported(this, new EventArgs());
      }
    }

    public delegate void PropertyExportedEventHandler(object sender, EventArgs e);
  } // End of the class PropertyFactory
}
