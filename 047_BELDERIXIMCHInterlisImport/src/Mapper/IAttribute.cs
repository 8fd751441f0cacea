/*
 * Describes an attribute's name, optionality and type; ValidateDefaultValue may rewrite its ref
 * argument, and CreateDefaultValuesMap builds pairs using a connection.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
  public interface IAttribute
  {
    string Name { get; }
    bool IsOptional { get; }
    FeatureClassType Type { get; }
    bool SupportsDefaultValue { get; }
    bool ValidateDefaultValue(ref string defaultValue);
    List<KeyValuePair<string, string>> CreateDefaultValuesMap(TBConnection connection);
  }
}
