using BELDERIX.API.Core.Logging;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace BELDERIX.IM.CH.Wastewater.ImportCleanUp.Logging
{
	/// <summary>
	/// Binding logger for the clean up app.
	/// </summary>
	public sealed class UILogger : ILogger, IDisposable
	{

		#region Public methods
		/// <summary>
		/// Revoming all items.
		/// </summary>
		public void ClearMessages()
		{
			LoggerItems.Clear();
		}
		#endregion

		#region ILogger

		/// <summary>
		/// Main collection object for the binding.
		/// </summary>
		public ObservableCollection<UILoggerItem> LoggerItems { get; set; }

		/// <summary>
		/// Constructor for an new logger object.
		/// </summary>
		public UILogger()
		{
			LoggerItems = new ObservableCollection<UILoggerItem>();
			// Registers loggerItemsBindingContext as the lock WPF takes when bound views access
			// LoggerItems. This lets the collection be changed off the UI thread without the
			// cross-thread collection view exception.
			BindingOperations.EnableCollectionSynchronization(LoggerItems, loggerItemsBindingContext);
		}

		/// <summary>
		/// Finalizer for the logger object.
		/// </summary>
		~UILogger()
		{
			// Only reached if Dispose() was never called. Disposal only sets the flag, since the
			// logger holds no unmanaged resources.
			Dispose(false);
		}

		/// <summary>
		/// Copy the entire collection text to the cliboard.
		/// This wll overwrite the clipboard.
		/// </summary>
		public void CopyToClipboard()
		{
			StringBuilder builder = new();

			// Every item becomes one line in ToString format, and a newline follows the last item
			// too. An empty list puts an empty string on the clipboard.
			foreach (UILoggerItem item in LoggerItems)
			{
				builder.Append(item.ToString());
				builder.Append(Environment.NewLine);
			}

			Clipboard.SetText(builder.ToString());
		}

		/// <summary>
		/// Write an Information in the output window.
		/// </summary>
		/// <param name="message"></param>
		public void WriteInformation(string message)
		{
			Write(message, null, LoggerItemType.Information, null);
		}

		/// <summary>
		/// Write an Information in the output window.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailData"></param>
		public void WriteInformation(string message, object detailData)
		{
			Write(message, detailData, LoggerItemType.Information, null);
		}

		/// <summary>
		/// Write an Warning in the output window.
		/// </summary>
		/// <param name="message"></param>
		public void WriteWarning(string message)
		{
			Write(message, null, LoggerItemType.Warning, null);
		}

		/// <summary>
		/// Write an Warning in the output window.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="detailData"></param>
		public void WriteWarning(string message, object detailData)
		{
			Write(message, detailData, LoggerItemType.Warning, null);
		}

		/// <summary>
		/// Write an Error in the output window.
		/// </summary>
		/// <param name="message"></param>
		public void WriteError(string message)
		{
			Write(message, null, LoggerItemType.Error, null);
		}

		/// <summary>
		/// Write an Error in the output window.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="exception"></param>
		public void WriteError(string message, Exception exception)
		{
			// Overloads that take an exception log as Exception, not Error, so they show "EXC"
			// instead of "ERR".
			Write(message, null, LoggerItemType.Exception, exception);
		}

		/// <summary>
		/// Write an Error in the output window.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="exception"></param>
		/// <param name="detailData"></param>
		public void WriteError(string message, Exception exception, object detailData)
		{
			Write(message, detailData, LoggerItemType.Exception, exception);
		}

		/// <summary>
		/// Write an Information (normal message) in the output window.
		/// </summary>
		/// <param name="message"></param>
		public void WriteLine(string message)
		{
			// Same as WriteInformation(message); kept for the ILogger contract.
			Write(message, null, LoggerItemType.Information, null);
		}

		#endregion

		#region IDisposable
		/// <summary>
		/// Release the logger object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool isDisposing)
		{
			// Repeated calls return here; the second call to Dispose changes nothing.
			if (isDisposed)
			{
				return;
			}
			isDisposed = true;
		}
		#endregion

		#region privates
		private void Write(string message, object detailData, LoggerItemType outputItemType, Exception exception)
		{

			// LogDateTime is not set here. It comes from the field initializer, so the timestamp
			// is the moment the item is created.
			lock (loggerItemsBindingContext)
			{
				LoggerItems.Add(new UILoggerItem()
				{
					DetailData = detailData,
					Message = message,
					LoggerItemType = outputItemType,
					Exception = exception
				});
			}
		}

		private bool isDisposed;
		private object loggerItemsBindingContext = new object();
		#endregion



	}

	/// <summary>
	/// Logger item main object to use the binding attribute.
	/// This Item implements the <see cref="INotifyPropertyChanged"/> Interface.
	/// </summary>
	public sealed class UILoggerItem : INotifyPropertyChanged
	{
		/// <summary>
		/// Name of the the humble message text
		/// </summary>
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
				OnPropertyChanged(nameof(Message));
			}
		}

		/// <summary>
		/// Date + Time
		/// </summary>
		public DateTime LogDateTime
		{
			get
			{
				return logDateTime;
			}
			set
			{
				logDateTime = value;
				OnPropertyChanged(nameof(LogDateTime));
			}
		}

		/// <summary>
		/// Additinal information for a deeper debugging. Could be a feature object or something else.
		/// </summary>
		public object DetailData
		{
			get
			{
				return detailData;
			}
			set
			{
				detailData = value;
				OnPropertyChanged(nameof(DetailData));
			}
		}

		/// <summary>
		/// Has this item additinal information?
		/// </summary>
		public bool HasDetailData => DetailData != null;

		/// <summary>
		/// An exception object from the internal structure.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return exception;
			}
			set
			{
				exception = value;
				OnPropertyChanged(nameof(Exception));
			}
		}

		/// <summary>
		/// Has this item an exception object.
		/// </summary>
		public bool HasException => Exception != null;

		/// <summary>
		/// Logger item type to differenz the different output options.
		/// </summary>
		public LoggerItemType LoggerItemType
		{
			get
			{
				return loggerItemType;
			}
			set
			{
				loggerItemType = value;
				OnPropertyChanged(propertyName: nameof(LoggerItemType));
			}
		}

		/// <summary>
		/// Override the usual <see cref="object.ToString"/> function to get an better readable logger item.
		/// Format of the string "[ITEMTYPESHORT] DATE - MESSAGE - EXCEPTION - DETAILDATA".
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// A null Exception or DetailData interpolates as empty, so an item with only a message
			// ends in " -  - ".
			return $"[{GetMappingConfigurationOutputItemTypeShort(LoggerItemType)}] {LogDateTime:yyyyMMdd HH:mm:ss} - {Message} - {Exception} - {DetailData ?? ""}";
		}

		/// <summary>
		/// Mapping for the <see cref="LoggerItemType" />Extension to a shortname for the <see cref="LoggerItemType"/>.
		/// </summary>
		/// <param name="loggerItemType">LoggerItemType</param>
		/// <returns>Short extension for the <see cref="LoggerItemType"/>.</returns>
		private static string GetMappingConfigurationOutputItemTypeShort(LoggerItemType loggerItemType)
		{
			// Information and any type not listed here map to "INF".
			return loggerItemType switch
			{
				LoggerItemType.Error => "ERR",
				LoggerItemType.Exception => "EXC",
				LoggerItemType.Warning => "WRN",
				_ => "INF",
			};
		}


		private string message;
		private object detailData;
		private Exception exception;
		private LoggerItemType loggerItemType;
		/// <summary>
		/// DateTime.Now gives local time, taken when the item is constructed.
		/// </summary>
		private DateTime logDateTime = DateTime.Now;

		/// <summary>
		/// Property changed notification on propertys
		/// </summary>
		public event PropertyChangedEventHandler? PropertyChanged;

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/>-Event.
		/// </summary>
		/// <param name="propertyName">Property name</param>
		public void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
