using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

/// <summary>
/// Code helper. Beinhaltet u.a. die Erstellung der Klassenbeschreibungen und der Attribut-Informationen.
/// </summary>
public static class CodeGeneratorHelper
{
    
    public static string FriendlyDotNetName(string unfriendlyName)
    {
        if(string.IsNullOrWhiteSpace(unfriendlyName)) return unfriendlyName;

        //make the entire string lower case, so we can make it proper case
        unfriendlyName = unfriendlyName.ToLowerInvariant();

        var tInfo = CultureInfo.CurrentCulture.TextInfo;

        //make the first letter of every word upper-case
        var friendlyName = tInfo.ToTitleCase(unfriendlyName);

        //remove underscores between words
        friendlyName = friendlyName.Replace("_", string.Empty);

        var csharpCodeProvider = CodeDomProvider.CreateProvider("C#");
        if (!csharpCodeProvider.IsValidIdentifier(friendlyName))
        {
            var regex = new Regex(@"[^\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Nd}\p{Nl}\p{Mn}\p{Mc}\p{Cf}\p{Pc}\p{Lm}]");
            friendlyName = regex.Replace(friendlyName, "");
            if (!char.IsLetter(friendlyName, 0))
            {
                friendlyName = friendlyName.Insert(0, "_");
            }
        }
        return friendlyName.Replace(" ", string.Empty);
    }

    public static string GenerateCodeFolderAndFiles(TBConnection connection, string namespaceName)
    {
        if (connection == null)
        {
            return string.Empty;
        }

        var destinationFileFolder = $"{Path.GetTempPath()}{DateTime.Now:yyyMMddHHmmss}TypedFeatures{Path.DirectorySeparatorChar}";
        Directory.CreateDirectory(destinationFileFolder);
        CreateTopicDirectories(connection, destinationFileFolder);
        foreach (var featureClass in connection.FeatureClasses)
        {
            var classTemplate = GetClassTemplate();
            var featureClassFriendlyName = FriendlyDotNetName(featureClass.Name);
            var topicFriendlyName = GetFriendlyTopicName(featureClass.ParentTopic);
            var adjustedNamespace = namespaceName + ".Model." + topicFriendlyName;
            var featureClassProps = classTemplate.Replace("{NamespaceName}", adjustedNamespace).Replace("DotNetFeatureClassName", featureClassFriendlyName).Replace("{MapFeatureClassName}", featureClass.Name).Replace("{AttributeProperties}" ,GenerateAttributePropertiesCode(featureClass.Attributes));
            File.WriteAllText($"{Path.Combine(destinationFileFolder, topicFriendlyName)}{Path.DirectorySeparatorChar}{featureClassFriendlyName}.cs", featureClassProps, Encoding.UTF8);
        }

        return destinationFileFolder;
    }

    private static string GenerateAttributePropertiesCode(Attributes attributes)
    {
        var sb = new StringBuilder();
        var attributeTypeGenerator = new AttributeTypeGenerator();
        foreach (var attribute in attributes)
        {
            sb.Append(attributeTypeGenerator.GetPropertyAttributeTypeCode(attribute.Name, attribute.Caption, attribute.Type, attribute.DbDataType, attribute.IsDBNull, attribute.Length, attribute.Precision, attribute.Scale, attribute.IsPrimaryKey));
        }

        return sb.ToString();
    }

    public static string GetClassTemplate()
    {
        return @"
using System.CodeDom.Compiler;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.FeatureConvert;

namespace {NamespaceName}
{
    [GeneratedCode(""Generated Code by BELDERIX. Please don't make any changes to this class."", ""1.0"")]
    public sealed partial class DotNetFeatureClassName : IFeatureAdapter
    {
        private const string FeatureClassNameConst = ""{MapFeatureClassName}"";
        public string FeatureClassName { get; } = FeatureClassNameConst;
        public long FeatureClassId => InternalFeatureClass.ID;
        public Feature InternalFeature { get; set;}
        public FeatureClass InternalFeatureClass => InternalFeature.FeatureClass;

        public DotNetFeatureClassName(Feature internalFeature)
        {
            InternalFeature = internalFeature;
        }

        public DotNetFeatureClassName()
        {
        }

        {AttributeProperties}
    }
}
";
    }
    
    private static void CreateTopicDirectories(TBConnection connection, string destinationFileFolder)
    {
        var directories = connection.Topics.Select(GetFriendlyTopicName);
        foreach (var directory in directories)
        {
            Directory.CreateDirectory(destinationFileFolder + directory);
        }
    }

    private static string GetFriendlyTopicName(Topic topic)
    {
        return FriendlyDotNetName(topic.Name);
    }
}
