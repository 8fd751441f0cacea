namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Handler for the event raised when a record is found.
    /// </summary>
    public delegate void RecordFoundEventHandler(object sender, RecordFoundEventArgs e);
}
