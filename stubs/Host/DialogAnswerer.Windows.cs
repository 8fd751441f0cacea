// Part of the host program: a window of a part (not a message box or file dialog) takes the next
// answers that name its controls, as the user would fill it: "name" clicks the button (or radio
// button), "name=value" sets the field (check boxes take True/False). The window is closed
// (cancelled) when the next answer names none of its controls or none is left.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Belderix.Host
{
    public sealed partial class DialogAnswerer
    {
        private void FillWindow(Form form)
        {
            // A window shown modally starts unanswered, as ShowDialog does on Windows (Mono keeps a
            // result set before it was shown).
            form.DialogResult = DialogResult.None;
            while (form.DialogResult == DialogResult.None && !form.IsDisposed)
            {
                var answer = Editor.Answers.Count > 0 ? Editor.Answers.Peek().Split(new[] { '=' }, 2) : null;
                var control = answer == null ? null : Controls(form).FirstOrDefault(c => c.Name == answer[0]);
                if (control == null)
                {
                    output.WriteLine($"Window \"{form.Text}\" closed");
                    form.Close();
                    return;
                }
                Editor.Answers.Dequeue();
                if (answer.Length == 2)
                {
                    if (control is CheckBox checkBox)
                    {
                        checkBox.Checked = bool.Parse(answer[1]);
                    }
                    else
                    {
                        control.Text = answer[1];
                        // Typing ends with a key released.
                        if (control is TextBoxBase)
                        {
                            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(Keys.None) });
                        }
                        // A spin box takes the typed text as its value when the user moves on.
                        if (control is UpDownBase)
                        {
                            typeof(UpDownBase).GetMethod("ValidateEditText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
                        }
                    }
                    output.WriteLine($"Window \"{form.Text}\": {control.Name} = {answer[1]}");
                }
                else
                {
                    output.WriteLine($"Window \"{form.Text}\": {control.Name} clicked");
                    (control as IButtonControl)?.PerformClick();
                    (control as RadioButton)?.PerformClick();
                }
            }
            output.WriteLine($"Window \"{form.Text}\" -> {form.DialogResult}");
        }

        /// <summary>
        /// Mono's file dialog makes thumbnails of the folder's images on a thread of its own, which
        /// locks up with the dialog when it closes meanwhile: the thumbnails are stopped first and the
        /// dialog is answered on a later tick. It reads the folder on another thread too, which fails
        /// when the dialog has closed before it is done: the dialog is answered after that thread ends.
        /// </summary>
        private static bool ThumbnailsStopped(Form form)
        {
            var view = Controls(form).FirstOrDefault(c => c.GetType().Name == "MWFFileView");
            var vfs = view?.GetType().GetField("vfs", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(view);
            if (vfs?.GetType().GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(vfs) is System.Threading.Thread { IsAlive: true })
            {
                return false;
            }
            var creator = view?.GetType().GetField("thumbCreator", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(view);
            var stopped = creator?.GetType().GetField("stopped", BindingFlags.NonPublic | BindingFlags.Instance);
            if (stopped == null || (bool)stopped.GetValue(creator))
            {
                return true;
            }
            stopped.SetValue(creator, true);
            return false;
        }

        private static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
}
