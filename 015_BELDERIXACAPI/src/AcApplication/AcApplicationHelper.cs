/*
 * Closes open AutoCAD drawings, offering a Save dialog for each one to be kept and closing it
 * without saving if the user cancels or nothing has changed. Each per-document method is also
 * applied over a given list or over every document in the DocumentManager. Change detection
 * cancels any running command, treats read-only drawings as unchanged, makes the document active
 * and then reads DBMOD. The closing itself is handed to DocumentExtension and
 * DocumentCollectionExtension.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace BELDERIX.AC.API.AcApplication
{
    public static class AcApplicationHelper
    {
        public static void Quit()
        {
            Core.Application.Quit();
        }

        /// <summary>
        /// Shows a save dialog prefilled with the drawing's current file name and folder; returns
        /// true only after saving to the chosen path, and false when the dialog ends any other way,
        /// leaving the document open.
        /// </summary>
        public static bool CloseAndSaveDocument(Document document)
        {
            var dialog = new SaveFileDialog
            {
                FileName = Path.GetFileName(document.Name),
                InitialDirectory = Path.GetDirectoryName(document.Name),
                Title = Path.GetFileName(document.Name)
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DocumentExtension.CloseAndSave(document, dialog.FileName);
                return true;
            }
            else
                return false;
        }

        public static void CloseAndSaveDocuments(List<Document> documents)
        {
            // A cancelled dialog leads to closing without saving, so no listed document is left
            // open by a cancel.
            foreach (Document document in documents)
                if (!CloseAndSaveDocument(document))
                    CloseAndDiscardDocument(document);
        }

        public static void CloseAndSaveAllDocuments()
        {
            foreach (Document document in Core.Application.DocumentManager)
                if (!CloseAndSaveDocument(document))
                    CloseAndDiscardDocument(document);
        }


        /// <summary>
        /// Unchanged drawings are closed without any dialog; changed ones are offered for saving
        /// and closed without saving if the dialog is cancelled.
        /// </summary>
        public static void CloseAndSaveChangedDocument(Document document)
        {
            if (AnyChanges(document))
                if (!CloseAndSaveDocument(document))
                    CloseAndDiscardDocument(document);
                else
                    return;
            else
                CloseAndDiscardDocument(document);
        }

        public static void CloseAndSaveChangedDocuments(List<Document> documents)
        {
            foreach (Document document in documents)
                CloseAndSaveChangedDocument(document);
        }

        public static void CloseAllAndSaveChangedDocuments()
        {
            foreach (Document document in Core.Application.DocumentManager)
                CloseAndSaveChangedDocument(document);
        }

        public static void CloseAndDiscardDocument(Document document)
        {
            DocumentExtension.CloseAndDiscard(document);
        }

        public static void CloseAndDiscardDocuments(List<Document> documents)
        {
            foreach (Document document in documents)
                CloseAndDiscardDocument(document);
        }

        public static void CloseAndDiscardAllDocuments()
        {
            foreach (Document document in Core.Application.DocumentManager)
                CloseAndDiscardDocument(document);
        }

        public static void CloseAllDocuments()
        {
            DocumentCollectionExtension.CloseAll(Core.Application.DocumentManager);
        }

        /// <summary>
        /// Each check can switch the active document, so afterwards the active document may be the
        /// last one checked.
        /// </summary>
        public static List<Document> GetDocumentsWithChanges()
        {
            List<Document> changedDocuments = new List<Document>();
            foreach (Document document in Core.Application.DocumentManager)
                if (AnyChanges(document))
                    changedDocuments.Add(document);
            return changedDocuments;
        }

        /// <summary>
        /// Read-only documents report no changes without DBMOD being read.
        /// </summary>
        private static bool AnyChanges(Document document)
        {
            // Queues an Escape keystroke to cancel a running command before the document is
            // examined.
            if (document.CommandInProgress != "")
            {
                document.SendStringToExecute("\x1B", false, true, false);
            }

            if (document.IsReadOnly)
                return false;
            // DBMOD is read through the application, which reports it for the active document, so
            // this document is activated first.
            if (Core.Application.DocumentManager.MdiActiveDocument != document)
                Core.Application.DocumentManager.MdiActiveDocument = document;
            // Any nonzero DBMOD counts as modified; for example 0 returns false and 1 returns
            // true.
            if (System.Convert.ToInt32(Core.Application.GetSystemVariable("DBMOD")) == 0)
                return false;
            else return true;
        }
    }
}
