namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Handler for line sequence parsing failures.
    /// </summary>
    public delegate void LineSequenceParsingFailedEventHandler(object sender, LineSequenceParsingFailedEventArgs e);
}
