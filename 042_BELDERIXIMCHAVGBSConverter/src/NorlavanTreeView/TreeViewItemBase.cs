/*
 * Base for tree nodes with Tag, IsSelected and IsExpanded properties that a WPF TreeView can bind
 * both ways. Each setter raises PropertyChanged only when the value really changes, which keeps
 * two-way bindings from echoing the same value back.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.NorlavanTreeView
{
    [Obsolete]
    public class TreeViewItemBase : INotifyPropertyChanged
    {
        private string tag;
        private bool isSelected;
        private bool isExpanded;

        public string Tag
        {
            get { return this.tag; }
            set
            {
                if (value != this.tag)
                {
                    this.tag = value;
                    // The property name is a string literal here, so it must be updated if the
                    // property is renamed.
                    this.NotifyPropertyChanged("Tag");
                }
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (value != this.isSelected)
                {
                    this.isSelected = value;
                    this.NotifyPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (value != this.isExpanded)
                {
                    this.isExpanded = value;
                    this.NotifyPropertyChanged("IsExpanded");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so other code can raise the event for any property name; with no subscriber it
        /// does nothing.
        /// </summary>
        public void NotifyPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
