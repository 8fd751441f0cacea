// The host's main menus: the application plug-ins add their items when the menus are set up, and the
// user clicks an item.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private bool menusInitialized;

        /// <summary>
        /// MENU Mdi|AutoCAD ["item text" answers...]: prints the items of the main menu and clicks the
        /// one of that text. The menus are set up (each started application plug-in's OnInitMenus)
        /// the first time.
        /// </summary>
        [HostAction("MENU")]
        public void ClickMenuItem(IList<string> words)
        {
            if (!menusInitialized)
            {
                menusInitialized = true;
                ApplicationPlugIns.ForEach(plugIn => Try(plugIn.GetType(), () => plugIn.OnInitMenus(Application, new MenusEventArgs(Application.Menus))));
            }
            var menuType = (ApplicationMenuType)Enum.Parse(typeof(ApplicationMenuType), words[0], true);
            var items = Application.Menus.Item(menuType).MenuItems.OfType<MenuItem>().ToList();
            output.WriteLine($"Menu {menuType}: {string.Join(", ", items.Select(i => i.Text))}");
            if (words.Count > 1)
            {
                var item = items.FirstOrDefault(i => i.Text == words[1]) ?? throw new ArgumentException($"The menu {menuType} has no item {words[1]}.");
                output.WriteLine($"Clicked {item.Text}");
                RunWithAnswers(words.Skip(2), item.PerformClick);
            }
        }

        /// <summary>Runs a step with its answers to the prompts and message boxes it shows.</summary>
        private void RunWithAnswers(IEnumerable<string> answers, Action step)
        {
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Clear();
            answers.ToList().ForEach(Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                step();
            }
        }
    }
}
