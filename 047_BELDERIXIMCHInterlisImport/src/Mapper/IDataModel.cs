/*
 * A named model that exposes its domains and its topics.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
  public interface IDataModel
  {
    string Name { get; }
    IEnumerable<IDomain> Domains { get; }
    IEnumerable<ITopic> Topics { get; }
  }
}
