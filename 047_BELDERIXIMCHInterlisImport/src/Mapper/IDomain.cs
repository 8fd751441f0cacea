/*
 * A named domain whose values pair long codes with strings.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
  public interface IDomain
  {
    string Name { get; }
    IEnumerable<KeyValuePair<long, string>> Values { get; }
  }
}
