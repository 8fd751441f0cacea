// Stand-in for the Industry Model's controls of a feature class form (Dialog.Controls), by name.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms.DialogControls
{
    public class DialogControlCollection
    {
        private readonly Dictionary<string, Control> controls = new Dictionary<string, Control>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Puts a control on the form (the form's design does this).</summary>
        public void Add(Control control) => controls[control.Name] = control;

        public bool Contains(string name) => controls.ContainsKey(name);

        /// <summary>The control of that name, or null.</summary>
        [System.Runtime.CompilerServices.IndexerName("ControlByName")]
        public Control this[string name] => Item(name);

        /// <summary>The form's controls.</summary>
        public IEnumerable<Control> All => controls.Values;

        /// <summary>The control of that name, or null.</summary>
        public Control ApiItem(string name) => controls.TryGetValue(name, out var control) ? (control as ApiControl)?.Item ?? control : null;

        /// <summary>The control of that name, or null.</summary>
        public Control Item(string name) => controls.TryGetValue(name, out var control) ? control : null;

        /// <summary>The controls by name, sorted.</summary>
        public System.Collections.SortedList GetSortedList() => new System.Collections.SortedList(controls);
    }
}
