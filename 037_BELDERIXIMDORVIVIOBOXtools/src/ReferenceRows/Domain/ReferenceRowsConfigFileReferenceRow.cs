/*
 * Maps one reference row between its XML config form and the map database: the constructor copies
 * a live ReferenceRow into string fields, and CreateInMap, DeleteIfExistingInMap and ExistingInMap
 * work the other way against a TBConnection. Flags travel as the text "1" or "0", and attributes
 * as name and text value pairs. Every map operation first passes RequiredFieldsAvailable.
 * CreateInMap and DeleteIfExistingInMap both resolve the owner through GetUserId, which falls back
 * to a fixed administrator user. The logger field is set only by CreateInMap, so the other public
 * methods log only after CreateInMap has run on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain
{
  /// <remarks/>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
  [global::System.SerializableAttribute()]
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.ComponentModel.DesignerCategoryAttribute("code")]
  [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class ReferenceRowsConfigFileReferenceRow
  {
    private string isPublicField;

    private string nameField;

    private string setLastValueField;

    private string featureClassNameField;

    private string userIdField;

    private ReferenceRowsConfigFileReferenceRowAttribute[] attributesField;

    private string idField;

    /// <summary>
    /// Set by CreateInMap and read by the private helpers, which take no logger parameter; it stays
    /// null until then, and every use goes through ?. so messages are dropped rather than throwing.
    /// </summary>
    private ILog logger;

    /// <remarks/>
    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string IsPublic
    {
      get
      {
        return this.isPublicField;
      }
      set
      {
        this.isPublicField = value;
      }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        this.nameField = value;
      }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string SetLastValue
    {
      get
      {
        return this.setLastValueField;
      }
      set
      {
        this.setLastValueField = value;
      }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string FeatureClassName
    {
      get
      {
        return this.featureClassNameField;
      }
      set
      {
        this.featureClassNameField = value;
      }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UserId
    {
      get
      {
        return this.userIdField;
      }
      set
      {
        this.userIdField = value;
      }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlArrayAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [global::System.Xml.Serialization.XmlArrayItemAttribute("Attribute", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified,
      IsNullable = false)]
    public ReferenceRowsConfigFileReferenceRowAttribute[] Attributes
    {
      get
      {
        return this.attributesField;
      }
      set
      {
        this.attributesField = value;
      }
    }

    /// <remarks/>
    [global::System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID
    {
      get
      {
        return this.idField;
      }
      set
      {
        this.idField = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of <see cref="ReferenceRowsConfigFileReferenceRow"/>
    /// </summary>
    public ReferenceRowsConfigFileReferenceRow() { }

    /// <summary>
    /// Initializes a new <see cref="ReferenceRowsConfigFileReferenceRow"/> out of a 
    /// <see cref="Autodesk.Map.IM.Data.Reference.ReferenceRow"/>
    /// </summary>
    /// <param name="referenceRow"><see cref="ReferenceRow"/> to build <see cref="ReferenceRowsConfigFileReferenceRow"/> from</param>
    public ReferenceRowsConfigFileReferenceRow(ReferenceRow referenceRow)
    {
      // Booleans become "1" or "0"; CreateInMap reads only the exact text "1" as true, so a
      // hand-edited "true" or "yes" turns into false.
      IsPublic = referenceRow.IsPublic ? "1" : "0";
      Name = referenceRow.Name;
      SetLastValue = referenceRow.SetLastValue ? "1" : "0";
      // The feature class is recorded by the name of the table the row belongs to, and CreateInMap
      // later looks that name up in the target connection.
      FeatureClassName = referenceRow.Table.Name;
      UserId = referenceRow.UserId;
      ID = referenceRow.ID.ToString();

      var attributes = new List<ReferenceRowsConfigFileReferenceRowAttribute>();
      foreach (Attribute referenceAttribute in referenceRow.ReferenceAttributes)
      {
        var subClassAttribute = new ReferenceRowsConfigFileReferenceRowAttribute();
        subClassAttribute.Name = referenceAttribute.Name;
        // Values are stored as text; a null attribute value is kept as null.
        subClassAttribute.Value = referenceAttribute.Value?.ToString();
        // Attribute entries get an empty ID of their own and point back to the row through REFID;
        // for example, a row with ID 42 gives every one of its attributes REFID "42".
        subClassAttribute.ID = string.Empty;
        subClassAttribute.REFID = referenceRow.ID.ToString();
        attributes.Add(subClassAttribute);
      }
      Attributes = attributes.ToArray();
    }

    /// <summary>
    /// Creates <see cref="ReferenceRow"/> in the map
    /// </summary>
    /// <param name="connection"><see cref="Autodesk.Map.IM.Data.TBConnection"/> to the database</param>
    /// <param name="logger">Logger for logging information, warnings, errors</param>
    /// <returns>If create was successful</returns>
    public bool CreateInMap(TBConnection connection, ILog logger)
    {
      this.logger = logger;
      if (!RequiredFieldsAvailable())
      {
        return false;
      }

      // A missing feature class stops creation before any user lookup or database write.
      var featureClass = connection.FeatureClasses[FeatureClassName];
      if (featureClass == null)
      {
        logger?.Error(string.Format(Resources.ReferenceRowsMessageFcMissing, FeatureClassName));
        return false;
      }

      // An empty result means neither the stored user nor the fallback administrator exists in
      // this database, and nothing is created.
      var checkedUserId = GetUserId(connection, UserId);
      if (string.IsNullOrEmpty(checkedUserId))
      {
        return false;
      }

      // The row is created before its attributes are added, and Update is called once after the
      // loop to store them.
      var newReferenceRow = new ReferenceRow(featureClass);
      newReferenceRow.IsPublic = IsPublic == "1";
      newReferenceRow.Name = Name;
      newReferenceRow.SetLastValue = SetLastValue == "1";
      newReferenceRow.UserId = checkedUserId;
      newReferenceRow.Create();
      // Attributes that the target feature class lacks are skipped by AddAttribute, so the method
      // can return true with fewer attributes than the file lists.
      foreach (var referenceAttribute in Attributes)
      {
        AddAttribute(featureClass, newReferenceRow, referenceAttribute.Name, referenceAttribute.Value);
      }

      newReferenceRow.Update();
      return true;
    }

    /// <summary>
    /// Checks the three fields in order and logs only the first one that is null or empty; each
    /// message carries ID so the entry can be found in the file.
    /// </summary>
    private bool RequiredFieldsAvailable()
    {
      if (string.IsNullOrEmpty(FeatureClassName))
      {
        logger?.Error(string.Format(Resources.ReferenceRowsMessageFcNameMissing, ID));
        return false;
      }

      if (string.IsNullOrEmpty(Name))
      {
        logger?.Error(string.Format(Resources.ReferenceRowsMessageReferenceRowNameMissing, ID));
        return false;
      }

      if (string.IsNullOrEmpty(UserId))
      {
        logger?.Error(string.Format(Resources.ReferenceRowsMessageUseridMissing, ID));
        return false;
      }

      return true;
    }

    /// <summary>
    /// The userId parameter and the UserId property are the same value when called from
    /// CreateInMap and DeleteIfExistingInMap.
    /// </summary>
    private string GetUserId(TBConnection connection, string userId)
    {
      // Returns the stored user unchanged when it exists; otherwise it returns the fallback
      // administrator's ID as text, or an empty string when that user is absent too. Example: a
      // file exported from another database whose user is unknown here yields the administrator's
      // ID as owner.
      if (UserExists(connection, this.UserId))
      {
        return userId;
      }

      return GetAdminUser(connection)?.ID.ToString() ?? string.Empty;
    }

    /// <summary>
    /// An attribute missing from the feature class is skipped with a warning; an existing one only warns.
    /// </summary>
    private void AddAttribute(FeatureClass featureClass, ReferenceRow referenceRow, string name, string value)
    {
      // Only names defined on the feature class can be attached, because the new Attribute is
      // built from that class's attribute definition.
      if (!featureClass.Attributes.Contains(name))
      {
        logger?.Warn(string.Format(Resources.ReferenceRowsMessageAttributeNotInFc, name, featureClass.Name));
        return;
      }

      if (referenceRow.ReferenceAttributes.Contains(name))
      {
        logger?.Warn(string.Format(Resources.ReferenceRowsMessageReferenceRowExisting, ID, referenceRow.Name));
      }

      var referenceRowAttribute = new Attribute(featureClass.Attributes[name]) { Value = value };
      referenceRow.ReferenceAttributes.Add(referenceRowAttribute);
    }

    private bool UserExists(TBConnection connection, string userId)
    {
      // The stored ID is parsed with the Guid constructor before the lookup, so a null or non-GUID
      // UserId throws instead of returning false.
      return connection.TBSysConnection.Users.Contains(new Guid(userId));
    }

    private Autodesk.Map.IM.Data.Sys.User GetAdminUser(TBConnection connection)
    {
      var users = connection.TBSysConnection.Users;
      // Fixed ID of the user taken as fallback owner when the stored user is missing from the
      // target database.
      var adminId = new Guid("4c251b33-6181-4162-ad00-dd3a29f349b4");
      if (users.Contains(adminId))
      {
        return users[adminId];
      }

      // Returning null makes GetUserId yield an empty string, which both of its callers treat as
      // failure.
      logger?.Error(string.Format(Resources.ReferenceRowsMessageAdminMissing));
      return null;
    }

    /// <summary>
    /// Deletes corresponding <see cref="ReferenceRow"/> in the map if existing and if
    /// <see cref="CreateInMap"/> finds a user for the new one (else the row could not be created again)
    /// </summary>
    /// <param name="connection">TBConnection to the database</param>
    /// <returns><c>true</c> if corresponding <see cref="ReferenceRow"/> was deleted</returns>
    public bool DeleteIfExistingInMap(TBConnection connection)
    {
      // The owner check is off, so a row with the same feature class and name is deleted whoever
      // owns it.
      var existingReferenceRow = GetExistingReferenceRow(connection, false);
      if (existingReferenceRow == null || string.IsNullOrEmpty(GetUserId(connection, UserId)))
      {
        return false;
      }

      existingReferenceRow.Delete();

      return true;
    }

    /// <summary>
    /// Checks if a corresponding <see cref="ReferenceRow"/> exists in the map
    /// </summary>
    /// <param name="connection"><see cref="Autodesk.Map.IM.Data.TBConnection"/> to the database</param>
    /// <returns><c>true</c> if existing</returns>
    public bool ExistingInMap(TBConnection connection)
    {
      return GetExistingReferenceRow(connection, false) != null;
    }

    private ReferenceRow GetExistingReferenceRow(TBConnection connection, bool checkUser)
    {
      // Rows are matched by feature class name plus row name only; ID plays no part. A missing
      // feature class gives null without any log message, unlike CreateInMap.
      if (RequiredFieldsAvailable() && connection.FeatureClasses.Contains(this.FeatureClassName))
      {
        var featureClassForReferenceRow = connection.FeatureClasses[FeatureClassName];
        var existingReferenceRow = connection.ReferenceRows.GetReferenceRow(featureClassForReferenceRow, Name);
        // With checkUser set, a row owned by a different user counts as absent; ExistingInMap and
        // DeleteIfExistingInMap both pass false.
        if (checkUser && existingReferenceRow.UserId != UserId)
        {
          return null;
        }
        return existingReferenceRow;
      }

      return null;
    }
  }
}
