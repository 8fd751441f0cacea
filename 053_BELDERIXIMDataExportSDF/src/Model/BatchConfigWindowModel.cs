/*
 * Builds the view model for choosing feature classes. On construction it lists the document
 * connection's feature classes of a supported type, sorted by name, as selectable entries.
 * Selection changes made through SelectAll or DeselectAll end in SelectionChangedWriteXML, which
 * rebuilds XmlPreviewText from the entries currently selected. Code that sets an item's Selected
 * directly must call SelectionChangedWriteXML itself to keep the preview in step.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.Data.Export.SDF.Converters;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace BELDERIX.IM.Data.Export.SDF.Model
{
    internal class BatchConfigWindowModel : INotifyPropertyChanged, IDisposable
    {
        private Document tbDocument;

        private string xmlPreviewText = string.Empty;
        public string XmlPreviewText
        {
            get { return xmlPreviewText; }
            set { xmlPreviewText = value; OnPropertyChanged(); }
        }

        private ObservableCollection<BatchConfigFeatureClassSelectable> featureClassList;
        public ObservableCollection<BatchConfigFeatureClassSelectable> FeatureClassList
        {
            get { return featureClassList; }
            set { featureClassList = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Shared buffer reused by every preview rebuild; it is cleared at the start of each one.
        /// </summary>
        private StringBuilder stringBuilder = new StringBuilder();

        public BatchConfigWindowModel(Document document)
        {
            tbDocument = document;
            InitFeatureClasses();
        }

        private void InitFeatureClasses()
        {
            FeatureClassList = new ObservableCollection<BatchConfigFeatureClassSelectable>();
            foreach (var featureClass in tbDocument.Connection.FeatureClasses.OrderBy(fc => fc.Name))
            {
                if (FeatureClassChecker.IsTypeSupported(featureClass.Type))
                {
                    // The feature class caption becomes the entry's description and its name
                    // becomes the entry's name.
                    featureClassList.Add(new BatchConfigFeatureClassSelectable(featureClass.Name, featureClass.Caption));
                }
            }

            // Raised again once filling is done, in addition to the setter's notification when the
            // empty collection was assigned.
            OnPropertyChanged("FeatureClassList");
        }

        public void SelectAll()
        {
            ChangeSelectionState(true);
        }

        public void DeselectAll()
        {
            ChangeSelectionState(false);
        }

        private void ChangeSelectionState(bool newState)
        {
            foreach (var item in featureClassList)
            {
                item.Selected = newState;
            }
            // Each item has already notified through its own Selected setter; the preview is
            // rebuilt afterwards so it matches the new state.
            OnPropertyChanged("FeatureClassList");
            SelectionChangedWriteXML();
        }

        public void SelectionChangedWriteXML()
        {
            stringBuilder.Clear();
            stringBuilder.AppendLine("<FeatureClassNames>");
            foreach (var item in FeatureClassList)
            {
                if (item.Selected)
                {
                    // With PIPE and VALVE selected, the text is the opening tag, one tab-indented
                    // FeatureClassName line for each, and the closing tag; with nothing selected,
                    // only the two wrapping tags remain.
                    stringBuilder.AppendLine("\t<FeatureClassName value=\"" + item.Name + "\" />");
                }
            }
            stringBuilder.AppendLine("</FeatureClassNames>");

            this.XmlPreviewText = stringBuilder.ToString();
        }

        #region Disposal

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Only marks the instance as disposed; no resources are released.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
