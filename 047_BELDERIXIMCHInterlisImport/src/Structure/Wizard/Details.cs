using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard
{
    /// <summary>
    /// One row of the wizard's trees and lists: an Interlis item (domain, topic, table, attribute) with
    /// the name it gets in the document and its default value. A change of NewMappedName or
    /// DefaultValue is announced, so the tree renames the item in the mapping.
    /// </summary>
    public class Details : INotifyPropertyChanged
    {
        private string newMappedName;
        private string defaultValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public BitmapSource Image { get; set; }

        public string OriginalInterlisName { get; set; }

        public string NewMappedName
        {
            get { return newMappedName; }
            set
            {
                if (newMappedName == value)
                    return;
                newMappedName = value;
                Notify("NewMappedName");
            }
        }

        public bool SupportChangesOnMappedName { get; set; }

        public bool SupportsDefaultValue { get; set; }

        public string DefaultValue
        {
            get { return defaultValue; }
            set
            {
                if (defaultValue == value)
                    return;
                defaultValue = value;
                Notify("DefaultValue");
            }
        }

        /// <summary>The values a default value can be chosen from (value, text); null for free input.</summary>
        public List<KeyValuePair<string, string>> DefaultValuesMap { get; set; }

        /// <summary>The mapping item the row stands for (DomainInfo, TopicInfo, TableInfo or table and attribute).</summary>
        public object Payload { get; set; }

        protected void Notify(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
