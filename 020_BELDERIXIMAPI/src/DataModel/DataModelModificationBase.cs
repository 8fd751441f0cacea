/*
 * Base for column changes in a data model update. It stores the target table and column, records
 * at construction whether both exist, and formats, logs and optionally shows failure messages.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.API.DataModel
{
	public abstract class DataModelModificationBase
	{
		/// <summary>
		/// Computed once by the constructor; changing FeatureClassName or ColumnName afterwards
		/// does not refresh it.
		/// </summary>
		protected bool tableAndColumnExists;

		protected abstract string defaultMessage { get; }

		protected abstract string defaultMessageWithDetails { get; }

		public DocumentStructure UpdateHelper { get; set; }

		public string FeatureClassName { get; set; }

		public string ColumnName { get; set; }

		public string GenModulName { get; set; }

		public string Message { get; protected set; } = string.Empty;

		public DataModelModificationBase(DocumentStructure updateHelper, string featureClassName,
			string columnName, string genModulName)
		{
			UpdateHelper = updateHelper;
			FeatureClassName = featureClassName;
			ColumnName = columnName;
			GenModulName = genModulName;
			CheckTableAndColumnExists();
		}


		public void LogDefaultErrorMessage(string effektId, bool showMessage = true)
		{
			var text = string.Format(defaultMessage, FeatureClassName, ColumnName, effektId);

			LogErrorMessage(text, text, showMessage);
		}

		/// <summary>
		/// The resource texts receive the table as {0}, the column as {1} and the effekt id as {2};
		/// the detailed variant also gets the detail message as {3}. The detailed text goes to the
		/// log and to Message, and the shorter text goes to the message box.
		/// </summary>
		public void LogDefaultErrorMessage(string effektId, string detailMessage,
			bool showMessage = true)
		{
			var detailedText =
				string.Format(defaultMessageWithDetails, FeatureClassName, ColumnName, effektId,
					detailMessage);

			var userText = string.Format(defaultMessage, FeatureClassName, ColumnName, effektId);

			LogErrorMessage(detailedText, userText, showMessage);
		}

		public void LogErrorMessage(string message, bool showMessage = true)
		{
			LogErrorMessage(message, message, showMessage);
		}

		/// <summary>
		/// Message keeps only the most recent error. The log always receives it as an Error entry,
		/// and the box uses GenModulName as its caption.
		/// </summary>
		public void LogErrorMessage(string message, string userMessage, bool showMessage = true)
		{
			Message = message;
			UpdateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, message);
			if (showMessage)
			{
				MessageBox.Show(userMessage, GenModulName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		protected virtual void CheckTableAndColumnExists()
		{
			if (UpdateHelper.TBConnection.ExistsTable(FeatureClassName) == false)
			{
				tableAndColumnExists = false;
				return;
			}

			if (UpdateHelper.TBConnection.FeatureClasses[FeatureClassName].Attributes
			                .Contains(ColumnName) == false)
			{
				tableAndColumnExists = false;
				return;
			}

			tableAndColumnExists = true;
		}
	}
}
