/*
 * Holds five values for a tree item (a key, a name, a caption, a category id and a statement id),
 * which the constructor sets together and read/write properties expose with no checks or logic.
 */
namespace BELDERIX.IM.InterlisCH.HelperForms
{
    public class TreeItemsController
    {
        private long _key;
        public long KEY
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _name;
        public string NAME
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _caption;
        public string CAPTION
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private long _category_id;
        public long CATEGORY_ID
        {
            get { return _category_id; }
            set { _category_id = value; }
        }

        private long _stmt_id;
        public long STMT_ID
        {
            get { return _stmt_id; }
            set { _stmt_id = value; }
        }

        /// <summary>
        /// The parameters share the field names, so this. is needed to assign the fields; without
        /// it each parameter would just be assigned to itself.
        /// </summary>
        public TreeItemsController(long _key, string _name, string _caption, long _category_id, long _stmt_id)
	    {
            this._key           = _key;
            this._name          = _name;
            this._caption       = _caption;
            this._category_id   = _category_id;
            this._stmt_id       = _stmt_id;
	    }
    }
}
