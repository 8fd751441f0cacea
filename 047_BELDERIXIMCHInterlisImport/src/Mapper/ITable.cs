/*
 * A named table with attributes and domains, whose Tables can nest further tables.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
  public interface ITable
  {
    string Name { get; }
    IEnumerable<IAttribute> Attributes { get; }
    IEnumerable<IDomain> Domains { get; }
    IEnumerable<ITable> Tables { get; }
  }
}
