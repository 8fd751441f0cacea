using System.Collections.Generic;
using System.Xml.Schema;

namespace BELDERIX.IM.CH.AVGBS
{
    /// <summary>
    /// Severity passed to ShowMessage.
    /// </summary>
    public enum MessageType {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// Kind of property record handled by the exchange.
    /// </summary>
    public enum PropertySpecType {
        Parcel,
        Dpr,
        Mine
}


    /// <summary>
    /// Progress and message sink for an import; Start and Finish bracket the run, and PerformStep
    /// advances Current toward Max.
    /// </summary>
    public interface IUserFeedback
    {
        /// <summary>
        /// Max number of all Steps of the current task
        /// </summary>
        int Max { get; set; }

        /// <summary>
        /// Current Step of the task
        /// </summary>
        int Current { get; }

        /// <summary>
        /// A Description which is shown and updated while the import is working
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Shows after how many Steps the Progress bar and the numeric input updates.
        /// </summary>
        int UpdateAfterSteps { get; set; }

        /// <summary>
        /// Will be called at the beginning of the import process used by the GUI
        /// </summary>
        void Start();

        /// <summary>
        /// Will be called at the end of the import process used by the GUI
        /// </summary>
        void Finish();

        /// <summary>
        /// Performs one step of the import process used by the GUI
        /// </summary>
        void PerformStep();

        /// <summary>
        /// Shows a message used by the GUI
        /// </summary>
        /// <param name="type">the type of the message</param>
        /// <param name="message">The message to show</param>
        void ShowMessage(MessageType type,string message);

        /// <summary>
        /// Shows Validation Errors of the XML-File against the schema
        /// </summary>
        /// <param name="exceptions">list of errors</param>
        void ShowXmlValidatonErrors(List<XmlSchemaException> exceptions);


        /// <summary>
        /// Reports an exception together with the type that caught it, so the GUI can show where
        /// the failure was handled.
        /// </summary>
        void ShowException(System.Exception exception, System.Type catchedby);

    }
}
