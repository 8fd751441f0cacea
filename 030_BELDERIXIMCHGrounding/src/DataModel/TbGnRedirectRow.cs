namespace BELDERIX.IM.CH.Grounding.DataModel
{
  /// <summary>
  /// Verknüpfung der ReferenceColumns einer Tabelle mit Dialogen.
  /// </summary>
  internal class TbGnRedirectRow
  {
    #region fields
    private long? _id;
    private string _dialogname;
    private string _dialogcolumn;
    private string _tablename;
    private string _tablecolumn;
    private string _infofilter;

    #endregion
    #region properties
    /// <summary>
    /// Keyfield
    /// </summary>
    public long? Id
    {
      // Null means the row is not yet stored in the database.
      get { return _id; }
    }
    /// <summary>
    /// Dialog
    /// </summary>
    public string DialogName
    {
      get { return _dialogname; }
      set { _dialogname = value; }
    }
    /// <summary>
    /// Name des Spaltenüberschriftfeldes im Dialog
    /// </summary>
    public string DialogColumn
    {
      get { return _dialogcolumn; }
      set { _dialogcolumn = value; }
    }

    /// <summary>
    /// Tabellenname
    /// </summary>
    public string TableName
    {
      get { return _tablename; }
      set { _tablename = value; }
    }
    /// <summary>
    /// Name des Attributfeldes in der Tabelle
    /// </summary>
    public string TableColumn
    {
      get { return _tablecolumn; }
      set { _tablecolumn = value; }
    }

    /// <summary>
    /// Used only when TableColumn or DialogColumn is empty; the column pair takes precedence.
    /// </summary>
    public string InfoFilter
    {
      get { return _infofilter; }
      set { _infofilter = value; }
    }
    #endregion

    internal TbGnRedirectRow(long? id, string tablename)
    {
      _id = id;
      _tablename = tablename;
    }

      
  }
}
