namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Handler for the event raised when a model is found.
    /// </summary>
    public delegate void ModelFoundEventHandler(object sender, ModelFoundEventArgs e);
}
