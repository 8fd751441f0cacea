/*
 * A named topic that holds domains and tables and may nest further topics.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
  public interface ITopic
  {
    string Name { get; }
    IEnumerable<IDomain> Domains { get; }
    IEnumerable<ITable> Tables { get; }
    IEnumerable<ITopic> Topics { get; }
  }
}
