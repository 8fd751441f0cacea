// Part of the host program: while it is open, the modal windows a plug-in opens (message boxes,
// file dialogs) are answered with the next typed answers, as the user would answer them, and what
// each window said is printed. A message box takes the next answer that names a button result
// (OK, Yes, No, Cancel, ...), else OK; a file dialog takes the next answer as the file name, else
// it is cancelled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Belderix.Host
{
    public sealed partial class DialogAnswerer : IDisposable
    {
        /// <summary>The answerers alive; one inside another leaves the answering to the outer one.</summary>
        private static int alive;

        private readonly TextWriter output;
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public DialogAnswerer(TextWriter output)
        {
            this.output = output;
            OpenDialogsInAnEmptyFolder();
            timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && answered.Add(f)).ToList().ForEach(Answer);
            if (alive++ == 0)
            {
                timer.Start();
            }
        }

        public void Dispose()
        {
            alive--;
            timer.Dispose();
        }

        /// <summary>
        /// Mono's file dialogs open in the folder they were last used in, refuse every answer while
        /// that folder no longer exists, and read it (files, thumbnails) on threads that fail when the
        /// dialog closes first: they are set to open in an empty folder of the host's.
        /// </summary>
        private static void OpenDialogsInAnEmptyFolder()
        {
            var config = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BelderixHostDialogs")).FullName;
            config?.GetMethod("SetValue", new[] { typeof(string), typeof(string), typeof(object) })?.Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
        }

        private void Answer(Form form)
        {
            if (form.GetType().DeclaringType == typeof(MessageBox))
            {
                // The message box keeps its text in a field of its own.
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                var result = DialogResult.OK;
                if (Editor.Answers.Count > 0 && Enum.GetNames(typeof(DialogResult)).Contains(Editor.Answers.Peek(), StringComparer.OrdinalIgnoreCase))
                {
                    result = (DialogResult)Enum.Parse(typeof(DialogResult), Editor.Answers.Dequeue(), true);
                }
                output.WriteLine($"Message \"{form.Text}\": {text} -> {result}");
                form.DialogResult = result;
            }
            else if (AnsweredFolderDialog(form))
            {
            }
            else if (form.GetType().DeclaringType == typeof(CommonDialog) && form.AcceptButton is Button accept)
            {
                if (!ThumbnailsStopped(form))
                {
                    answered.Remove(form);
                    return;
                }
                var fileName = Editor.Answers.Count > 0 ? Editor.Answers.Dequeue() : null;
                output.WriteLine($"Dialog \"{form.Text}\": {fileName ?? "cancelled"}");
                if (fileName == null)
                {
                    form.DialogResult = DialogResult.Cancel;
                    return;
                }
                // The file name box is the one editable combo box of the dialog.
                form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                accept.PerformClick();
            }
            else
            {
                form.BeginInvoke(new Action(() => FillWindow(form)));
            }
        }
    }
}
