using System;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ITF;
using Table = BELDERIX.IM.CH.InterlisImport.ILI.Table;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
  /// <summary>
  /// Receives records table by table; TableFinished follows the last record of a table, and
  /// WaitForCompletion blocks until all handling has ended. Problems are reported through the
  /// events.
  /// </summary>
  public interface IRecordHandler : IDisposable
  {
    /// <summary>
    /// Handle a record.
    /// </summary>
    /// <param name="record">The record.</param>
    void HandleRecord(Record record);

    /// <summary>
    /// Is called after a table is finished.
    /// </summary>
    /// <param name="table">The table that is finished.</param>
    void TableFinished(Table table);

    /// <summary>
    /// Wait for completion.
    /// </summary>
    void WaitForCompletion();

    /// <summary>
    /// Gets fired when a warning occured.
    /// </summary>
    event EventHandler<RecordWarningEventArgs> WarningOccurred;

    /// <summary>
    /// Gets fired when an error occured.
    /// </summary>
    event EventHandler<RecordErrorEventArgs> ErrorOccurred;
  }
}
