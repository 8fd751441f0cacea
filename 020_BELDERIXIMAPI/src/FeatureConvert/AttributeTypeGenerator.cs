/*
 * Produces C# source text for one property of a generated typed feature class from an attribute's
 * name, caption and database type. GetPropertyAttributeTypeCode joins three lookups:
 * GetAttributeTypeClassName picks the wrapper class such as StringAttributeType,
 * GetAttributeTypeReturnValueTypeString picks the CLR type the property returns, and
 * GetTypeDescription builds the text for the summary comment. EnableSimpleFormatMode chooses
 * between a plain auto-property and a property backed by a lazily created attribute wrapper.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.API.FeatureConvert;

public sealed class AttributeTypeGenerator
{
    /// <summary>
    /// Enables generation of simple property types e.g. without additional .Attribute characteristics.
    /// </summary>
    public bool EnableSimpleFormatMode { get; set; } = true;

    /// <summary>
    /// Worked example: attribute "NAME" with caption "Name", VarChar, nullable and length 40 gives
    /// property Name, field _nameAttribute, wrapper StringAttributeType, type string and
    /// description "NAME Name NullableString40".
    /// </summary>
    public string GetPropertyAttributeTypeCode(string attributeName, string caption, DataType dataType, DbDataType dbDataType, bool isNullable, int length, int precision, int scale, bool isPrimaryKey)
    {
        var propertyName = CodeGeneratorHelper.FriendlyDotNetName(attributeName);
        var attributeTypeComplete = GetAttributeTypeClassName(attributeName, dbDataType, isNullable, isPrimaryKey);
        if (attributeTypeComplete == string.Empty)
        {
            return string.Empty;
        }
        // Only the first character is lower-cased, so "RoadName" yields "_roadNameAttribute".
        // attributeName must not be blank, otherwise indexing the first character fails.
        var propertyVarName = "_" + propertyName[0].ToString().ToLowerInvariant() + propertyName.Substring(1) + "Attribute";
        var propertyDescription = attributeName + " " + caption + " " + GetTypeDescription(dbDataType, isNullable, length, precision, scale);
        var propVarTypeName = GetAttributeTypeReturnValueTypeString(attributeName, dbDataType, isNullable, isPrimaryKey);
        // Simple mode emits only a typed auto-property, so the generated class does not touch
        // InternalFeature for this attribute.
        if (EnableSimpleFormatMode)
        {
            return $@"
        /// <summary>
        /// {propertyDescription}
        /// </summary>
        public {propVarTypeName} {propertyName} {{get;set;}}
";
        }
        // Full mode emits a private wrapper field, a property forwarding to the wrapper's Value,
        // and an ...Attribute property. That property creates the wrapper from
        // InternalFeature.Attributes on first access and caches it. Doubled braces produce literal
        // braces in the output.
        return $@"
        private {attributeTypeComplete} {propertyVarName};
        /// <summary>
        /// {propertyDescription}
        /// </summary>
        public {propVarTypeName} {propertyName}
        {{
                get
                {{
                    return {propertyName}Attribute.Value;
                }}
                set
                {{
                    {propertyName}Attribute.Value = value;
                }}
        }}
        public {attributeTypeComplete} {propertyName}Attribute => {propertyVarName} ?? ({propertyVarName} = new {attributeTypeComplete}(InternalFeature.Attributes[""{attributeName}""]));
";
    }

    /// <summary>
    /// Maps the database type to the property's CLR type. Only value types get the "?" suffix, so a
    /// nullable VarChar stays string and a nullable Binary stays IEnumerable&lt;byte&gt;. Unlisted
    /// types such as SmallInt fall back to object. This must stay in step with
    /// GetAttributeTypeClassName, since the generated property returns the wrapper's Value.
    /// </summary>
    public string GetAttributeTypeReturnValueTypeString(string attributeName, DbDataType dbDataType, bool isNullable, bool isPrimaryKey)
    {
	    string attributeTypeComplete;
	    var nullableSignature = isNullable ? "?" : string.Empty;
	    var attributeTypeSuffix = "AttributeType";
	    if (attributeTypeSuffix.StartsWith("FID_", StringComparison.InvariantCultureIgnoreCase) || attributeTypeSuffix.StartsWith("ID_", StringComparison.InvariantCultureIgnoreCase))
	    {
		    return "long";
	    }
	    
	    switch (dbDataType)
	    {
		    case DbDataType.VarChar:
			    attributeTypeComplete = $"string";
			    break;
		    case DbDataType.Binary:
			    attributeTypeComplete = "IEnumerable<byte>";
			    break;
		    case DbDataType.Bit:
			    attributeTypeComplete = "bool" + nullableSignature;
			    break;
		    case DbDataType.DateTime:
			    attributeTypeComplete = "DateTime" + nullableSignature;
			    break;
		    case DbDataType.Float:
			    attributeTypeComplete = $"double" + nullableSignature;
			    break;
		    case DbDataType.Int:
			    attributeTypeComplete = $"int" + nullableSignature;
			    break;
		    case DbDataType.BigInt:
			    attributeTypeComplete = $"long" + nullableSignature;
			    break;
		    default:
			    attributeTypeComplete = "object";
			    break;
	    }

	    return attributeTypeComplete;
    }

    /// <summary>
    /// Picks the wrapper class. BigInt resolves to FidAttributeType for a primary key and to
    /// LongAttributeType otherwise. Nullability adds the "Nullable" prefix except for VarChar and
    /// Binary, so a nullable Int gives NullableIntAttributeType.
    /// </summary>
    public string GetAttributeTypeClassName(string attributeName, DbDataType dbDataType, bool isNullable, bool isPrimaryKey)
    {
        string attributeTypeComplete;

        var nullablePrefix = isNullable ? "Nullable" : string.Empty;
        var attributeTypeSuffix = "AttributeType";
        if (attributeTypeSuffix.StartsWith("FID_", StringComparison.InvariantCultureIgnoreCase) || attributeTypeSuffix.StartsWith("ID_", StringComparison.InvariantCultureIgnoreCase))
	    {
		    return nullablePrefix + "Fid" + attributeTypeSuffix;
	    }
	    switch (dbDataType)
        {
            case DbDataType.VarChar:
		        attributeTypeComplete = "String" + attributeTypeSuffix;
		        break;
            case DbDataType.Binary:
		        attributeTypeComplete = "Bytes" + attributeTypeSuffix;
		        break;
            case DbDataType.Bit:
		        attributeTypeComplete = nullablePrefix + "Bool" + attributeTypeSuffix;
		        break;
            case DbDataType.DateTime:
		        attributeTypeComplete = nullablePrefix + "DateTime" + attributeTypeSuffix;
		        break;
            case DbDataType.Float:
		        attributeTypeComplete = nullablePrefix + "Double" + attributeTypeSuffix;
		        break;
            case DbDataType.Int:
		        attributeTypeComplete = nullablePrefix + "Int" + attributeTypeSuffix;
		        break;
            case DbDataType.BigInt:
			        attributeTypeComplete = isPrimaryKey ? nullablePrefix + "Fid" + attributeTypeSuffix : nullablePrefix + "Long" + attributeTypeSuffix;
		        break;
            default:
		        attributeTypeComplete = nullablePrefix + "Object" + attributeTypeSuffix;
		        break;
        }

        return attributeTypeComplete;
    }

    /// <summary>
    /// Builds the type text for the summary comment. VarChar appends the length, and Float or Real
    /// append precision and scale, so a non-nullable Float with precision 10 and scale 2 gives
    /// "Double_10_2". Unlisted types print the enum name, such as "NullableBinary".
    /// </summary>
    public string GetTypeDescription(DbDataType dbDataType, bool isNullable, int length, int precision, int scale)
    {
        string result;

        var nullablePrefix = isNullable ? "Nullable" : string.Empty;
        var typeSuffix = "";
	    
	    switch (dbDataType)
        {
	        case DbDataType.VarChar:
		        result = $"{nullablePrefix}String{length}{typeSuffix}";
		        break;
	        case DbDataType.Bit:
		        result = nullablePrefix + "Boolean" + typeSuffix;
		        break;
	        case DbDataType.TinyInt:
		        result = nullablePrefix + "Byte" + typeSuffix;
		        break;
	        case DbDataType.DateTime:
		        result = nullablePrefix + "Date" + typeSuffix;
		        break;
	        case DbDataType.Float:
	        case DbDataType.Real:
		        result = $"{nullablePrefix}Double{typeSuffix}_{precision}_{scale}";
		        break;
	        case DbDataType.SmallInt:
		        result = nullablePrefix + "Short" + typeSuffix;
		        break;
	        case DbDataType.Int:
		        result = nullablePrefix + "Int32" + typeSuffix;
		        break;
	        case DbDataType.BigInt:
		        result = nullablePrefix + "Int64" + typeSuffix;
		        break;
	        default:
		        result = nullablePrefix + dbDataType + typeSuffix;
		        break;
        }

        return result;
    }
}
