// The host's feature class forms with their dialog plug-ins: the user opens the form of a class on
// features; the host attaches a plug-in of each loaded dialog plug-in class to it (when its licence
// is available), raises its events as the form opens and shows the record, and the user clicks the
// form's buttons and menu items.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private readonly Dictionary<Dialog, Menu> formMenus = new Dictionary<Dialog, Menu>();

        /// <summary>
        /// FORM CLASS FID[,FID...] [CLICK answers...]...: opens the form of the class on the features,
        /// with the dialog plug-ins, and clicks: $NAME a button of the form, %MODE a mode button, "[PLUGIN.]MENU/ITEM" an item of
        /// its menu (PLUGIN names the dialog plug-in class whose menu it is where several add one of that text); the answers
        /// after a click go to the windows it opens. Prints the form's controls and menu afterwards.
        /// </summary>
        [HostAction("FORM")]
        public void OpenForm(IList<string> words)
        {
            var dialog = Document.Dialogs.Item(FeatureClassNamed(words[0]));
            var plugIns = new List<DialogPlugIn>();
            foreach (var type in DialogPlugInTypes(dialog))
            {
                var plugIn = (DialogPlugIn)Activator.CreateInstance(type);
                plugIn.Dialog = dialog;
                var licensed = plugIn.LicenseAvailable();
                output.WriteLine($"Dialog plug-in {type.FullName}: licence {(licensed ? "available" : "not available")}");
                if (licensed)
                {
                    plugIns.Add(plugIn);
                }
                else
                {
                    // Not attached: the refused plug-in no longer hears the form (its mode changes).
                    plugIn.Dialog = null;
                }
            }
            ShowForm(dialog, plugIns, words[1].Split(',').Select(ParseFid).ToArray(), words.Skip(2).ToList());
        }

        /// <summary>Opens the form with the plug-ins attached, shows the features, clicks and prints the form.</summary>
        public void ShowForm(Dialog dialog, IList<DialogPlugIn> plugIns, long[] fids, IList<string> clicks)
        {
            var menu = new Menu();
            var contextMenu = new Menu();
            formMenus[dialog] = menu;
            // The plug-in class that added each top menu item ("PLUGIN.MENU/ITEM" clicks that plug-in's item).
            var menuPlugIns = new Dictionary<MenuItem, Type>();
            foreach (var plugIn in plugIns)
            {
                plugIn.Dialog = dialog;
                plugIn.OnLoad(dialog, EventArgs.Empty);
                plugIn.OnInitComplete(dialog, EventArgs.Empty);
                var added = menu.MenuItems.OfType<MenuItem>().Concat(contextMenu.MenuItems.OfType<MenuItem>()).ToList();
                plugIn.OnInitMenu(dialog, new MenuEventArgs(menu));
                plugIn.OnInitContextMenu(dialog, new MenuEventArgs(contextMenu));
                menu.MenuItems.OfType<MenuItem>().Concat(contextMenu.MenuItems.OfType<MenuItem>()).Except(added).ToList().ForEach(m => menuPlugIns[m] = plugIn.GetType());
            }
            dialog.Show(fids);
            plugIns.ToList().ForEach(p => p.OnRecordChecking(dialog, new RecordCheckingEventArgs()));
            plugIns.ToList().ForEach(p => p.OnRecordMoved(dialog, new RecordMovedEventArgs()));
            var isClick = new Func<string, bool>(w => w.StartsWith("$") || w.StartsWith("%") || w.Contains('/'));
            for (var i = 0; i < clicks.Count; i++)
            {
                if (!isClick(clicks[i]))
                {
                    continue;
                }
                var answers = clicks.Skip(i + 1).TakeWhile(w => !isClick(w));
                output.WriteLine($"Clicked {clicks[i]}");
                if (clicks[i].StartsWith("%"))
                {
                    // The form's mode buttons (%Edit, %View, ...): the plug-ins hear the mode change.
                    dialog.ChangeMode((DialogMode)Enum.Parse(typeof(DialogMode), clicks[i].Substring(1), true));
                }
                else if (clicks[i].StartsWith("$"))
                {
                    var button = dialog.Controls.ApiItem(clicks[i]) as Button ?? throw new ArgumentException($"The form has no button {clicks[i]}.");
                    if (!button.Enabled)
                    {
                        output.WriteLine($"{clicks[i]} is disabled");
                    }
                    RunWithAnswers(answers, button.PerformClick);
                }
                else
                {
                    var plugInName = plugIns.Select(p => p.GetType()).SelectMany(t => new[] { t.FullName, t.Name }).FirstOrDefault(n => clicks[i].StartsWith(n + "."));
                    var path = clicks[i].Substring(plugInName == null ? 0 : plugInName.Length + 1).Split('/');
                    var top = menu.MenuItems.OfType<MenuItem>().Any(m => m.Text == path[0]) ? menu : contextMenu;
                    // Two plug-ins may each add a menu of the same text: the item is the first one the path leads to,
                    // in the menu of the plug-in class named first.
                    var item = path.Aggregate(new[] { (MenuItem)null }.AsEnumerable(), (parents, text) =>
                        parents.SelectMany(parent => (parent?.MenuItems ?? top.MenuItems).OfType<MenuItem>().Where(m => m.Text == text
                            && (parent != null || plugInName == null || menuPlugIns.TryGetValue(m, out var owner) && (owner.Name == plugInName || owner.FullName == plugInName)))).ToList())
                        .FirstOrDefault() ?? throw new ArgumentException($"The form's menu has no item {clicks[i]}.");
                    RunWithAnswers(answers, item.PerformClick);
                }
            }
            PrintForm(dialog, menu, contextMenu);
        }

        private void PrintForm(Dialog dialog, Menu menu, Menu contextMenu = null)
        {
            output.WriteLine($"Form {dialog.FeatureClass.Caption} ({dialog.Mode})");
            foreach (var control in dialog.Controls.All)
            {
                // An API control shows the button (or label) a plug-in put there.
                var shown = dialog.Controls.ApiItem(control.Name);
                var text = shown is Button button ? button.Text : shown is Label label ? label.Text : Convert.ToString(shown.ColumnValue);
                output.WriteLine($"  {control.Name} = {text}{(shown.Enabled ? string.Empty : " (disabled)")}");
            }
            foreach (var item in menu.MenuItems.OfType<MenuItem>())
            {
                output.WriteLine($"  Menu {item.Text}: {string.Join(", ", item.MenuItems.OfType<MenuItem>().Select(m => m.Text))}");
            }
            foreach (var item in contextMenu?.MenuItems.OfType<MenuItem>() ?? Enumerable.Empty<MenuItem>())
            {
                output.WriteLine($"  Context menu {item.Text}: {string.Join(", ", item.MenuItems.OfType<MenuItem>().Select(m => m.Text))}");
            }
        }
    }
}
