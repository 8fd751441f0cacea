// Stand-in for the Industry Model's feature class form (Autodesk.Map.IM.Forms.Dialog): the host shows
// no window; it says which features the form shows, and the first of them is the current record.
// Its controls are those its design names (the document's form definitions), which the form's
// plug-ins find by name; its mode changes are announced before they happen.
using System;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms
{
    public class Dialog
    {
        internal Dialog(FeatureClass featureClass, Document document = null)
        {
            FeatureClass = featureClass;
            Document = document;
            Record.Dialog = this;
            ReferenceRecords = new Dialogs.DialogReferenceRecords(this);
        }

        public FeatureClass FeatureClass { get; }

        /// <summary>The name of the form (that of its feature class).</summary>
        public string Name => FeatureClass.Name;

        public string Caption => FeatureClass.Caption;

        public Document Document { get; }

        public Application ApplicationObject => Document?.Application;

        public TBConnection Connection => FeatureClass.Connection;

        public FeatureClassType FeatureClassType => FeatureClass.Type;

        /// <summary>The records the form shows.</summary>
        public Dialogs.DialogRecord Record { get; } = new Dialogs.DialogRecord();

        /// <summary>The form's controls by their names.</summary>
        public DialogControls.DialogControlCollection Controls { get; } = new DialogControls.DialogControlCollection();

        public DialogMode Mode { get; set; } = DialogMode.Standby;

        /// <summary>The reference rows of the form's feature class.</summary>
        public Dialogs.DialogReferenceRecords ReferenceRecords { get; }

        /// <summary>Raised after the mode changed.</summary>
        public event EventHandler ModeChanged;

        /// <summary>Raised when the form closes.</summary>
        public event EventHandler Closing;

        /// <summary>Closes the form.</summary>
        public void Close()
        {
            Visible = false;
            Closing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised before the mode changes, while Mode is still the old one.</summary>
        public event EventHandler ModeChanging;

        public void Show(Feature feature) => Show(new[] { feature.FID });

        /// <summary>The SQL condition selecting the records the form shows ("FID in (...)" after Show).</summary>
        public string Filter { get; set; } = string.Empty;

        public void Show(long[] fids)
        {
            Record.Fids = fids;
            Filter = fids.Length == 0 ? string.Empty : $"FID in ({string.Join(",", fids)})";
            Editor.Output.WriteLine($"Form {FeatureClass.Caption} shows FIDs: {(fids.Length == 0 ? "none" : string.Join(", ", fids))}");
            ChangeMode(fids.Length == 0 ? DialogMode.Standby : DialogMode.View);
            var current = fids.Length == 0 || designedFields.Count == 0 ? null : FeatureClass.GetFeature(fids[0]);
            foreach (var field in designedFields.Where(f => current?.Attributes[f] != null))
            {
                Controls.Item(field).ColumnValue = current.Attributes[field].Value;
            }
        }

        /// <summary>The TextBox controls of the form's design: they show the current record's column of their name.</summary>
        private readonly System.Collections.Generic.List<string> designedFields = new System.Collections.Generic.List<string>();

        /// <summary>Opens the form with the features its filter selects.</summary>
        public void Show()
        {
            Visible = true;
            Show(FeatureClass.GetFeatureIDs(string.IsNullOrEmpty(Filter) ? "1 = 1" : Filter));
        }

        /// <summary>Whether the form is open.</summary>
        public bool Visible { get; private set; }

        /// <summary>Switches the form to the mode (as the user does with its buttons).</summary>
        public void ChangeMode(DialogMode mode)
        {
            ModeChanging?.Invoke(this, EventArgs.Empty);
            Mode = mode;
            ModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the current data of the records again.</summary>
        public void Refresh() => Editor.Output.WriteLine($"Form {FeatureClass.Caption} refreshed");

        /// <summary>Reads the records of the form's filter again.</summary>
        public void Requery() => Editor.Output.WriteLine($"Form {FeatureClass.Caption} requeried");

        /// <summary>The table the form shows.</summary>
        public string TableName => FeatureClass.Name;

        public void Activate() => Editor.Output.WriteLine($"Form {FeatureClass.Caption} activated");

        /// <summary>
        /// Puts on the form the API controls its design names: the Button, Label, ComboBox and TreeView elements of the
        /// document's form definitions (TB_FORMS, written by a forms import) for the form's class.
        /// </summary>
        internal void AddDesignedControls()
        {
            if (!Connection.ExistsTable("TB_FORMS"))
            {
                return;
            }
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT DEFINITION FROM TB_FORMS", Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var forms = System.Xml.Linq.XDocument.Parse(reader.GetString(0)).Descendants("Form")
                        .Where(f => string.Equals((string)f.Attribute("FeatureClass"), FeatureClass.Name, StringComparison.OrdinalIgnoreCase));
                    foreach (var element in forms.SelectMany(f => f.Elements()))
                    {
                        var name = (string)element.Attribute("Name");
                        if (element.Name == "Button")
                        {
                            Controls.Add(new Button(name));
                        }
                        else if (element.Name == "Label")
                        {
                            Controls.Add(new Label(name));
                        }
                        else if (element.Name == "TextBox")
                        {
                            Controls.Add(new DialogControls.Control(name));
                            designedFields.Add(name);
                        }
                        else if (element.Name == "ComboBox")
                        {
                            Controls.Add(new DialogControls.ComboBox(name));
                        }
                        else if (element.Name == "TreeView")
                        {
                            Controls.Add(new TreeView(name));
                        }
                    }
                }
            }
        }
    }
}
