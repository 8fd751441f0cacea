// The menus of a feature class form: the form shows features, its dialog plug-ins add their items to
// its menu, and the user clicks one.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// FORMMENU CLASS FID[,FID...] "item/subitem" answers...: opens the form of the class with
        /// those features (the first is the current record), lets the dialog plug-ins of the loaded
        /// parts build its menu and clicks the item at that path.
        /// </summary>
        [HostAction("FORMMENU")]
        public void ClickFormMenuItem(IList<string> words)
        {
            var dialog = Document.Dialogs.Item(Document.Connection.FeatureClasses.Get(words[0]));
            dialog.Show(words[1].Split(',').Select(long.Parse).ToArray());
            var menu = new Menu();
            foreach (var type in assemblies.SelectMany(Types).Where(t => t.IsClass && !t.IsAbstract && typeof(DialogPlugIn).IsAssignableFrom(t)))
            {
                Try(type, () =>
                {
                    var plugIn = (DialogPlugIn)Activator.CreateInstance(type);
                    plugIn.Dialog = dialog;
                    if (plugIn.LicenseAvailable())
                    {
                        plugIn.OnInitMenu(dialog, new MenuEventArgs(menu));
                    }
                });
            }
            var item = FindMenuItem(menu.MenuItems, words[2]);
            output.WriteLine($"Clicked {words[2]}");
            RunWithAnswers(words.Skip(3), item.PerformClick);
        }
    }
}
