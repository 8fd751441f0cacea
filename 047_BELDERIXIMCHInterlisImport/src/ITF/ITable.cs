/*
 * Gives a table's name together with the name of its topic.
 */
using System;

namespace BELDERIX.IM.CH.InterlisImport.ITF
{
  public interface ITable
  {
    String TableName { get; }
    String TopicName { get; }
  }
}
