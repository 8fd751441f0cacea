/*
 * Reports batch progress and messages on the console. Start prints the description, PerformStep
 * prints a dot every UpdateAfterSteps steps and on reaching Max, and Finish prints the processed
 * count. Steps count only between Start and Finish. Error and warning messages get a prefix from
 * resource formats, while exceptions and XML validation errors are also written to log4net.
 */
#region Using-Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;
#endregion

namespace BELDERIX.IM.CH.AVGBS
{
    class BatchUserFeedback : IUserFeedback
    {
        /// <summary>
        /// Set by Start and cleared by Finish. While it is false, steps are ignored and Finish
        /// prints no count.
        /// </summary>
        bool isRunning;

        int _max = 0;
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        /// <summary>
        /// Used as a modulo divisor, so it must not be 0, or PerformStep throws
        /// DivideByZeroException.
        /// </summary>
        int _updateAfterSteps = 50;

        int _current = 0;
        public int Current
        {
            get
            {
                return _current;
            }
        }

        string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public int UpdateAfterSteps
        {
            get
            {
                return _updateAfterSteps;
            }
            set
            {
                _updateAfterSteps = value;
            }
        }

        /// <summary>
        /// Uses Write rather than WriteLine, so the dots printed by PerformStep follow the
        /// description on the same line.
        /// </summary>
        public void Start()
        {
            _current = 0;
            Console.Write(_description);
            isRunning = true;
        }

        public void Finish()
        {
            if (isRunning)
            {
                Console.WriteLine(string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.ItemsProcessed, _current.ToString()));
            }
          
            isRunning = false;

        }

        public void PerformStep()
        {
            if (isRunning)
            {
                _current++;
                // Example with UpdateAfterSteps 50 and Max 120: dots appear at steps 50, 100 and
                // 120. The check is for equality only, so steps beyond Max print dots only at
                // multiples of 50.
                if (_current % _updateAfterSteps == 0 || _current == Max)
                {
                    Console.Write(".");
                }
            }
        }

        public void ShowMessage(MessageType type, string message)
        {
            // A MessageType not covered below leaves the message empty, so only a blank line is
            // printed.
            string consoleMessage = "";
            switch (type)
            {
                case MessageType.Error:
                    consoleMessage = string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.BatchError, message);
                    break;
                case MessageType.Information:
                    consoleMessage = message;
                    break;
                case MessageType.Warning:
                    consoleMessage = string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.BatchWarning, message);
                    break;
            }
            Console.WriteLine(consoleMessage);
            
        }

        /// <summary>
        /// The console gets only a fixed header, and each validation error goes only to the log.
        /// </summary>
        public void ShowXmlValidatonErrors(List<XmlSchemaException> exceptions)
        {
            Console.WriteLine(BELDERIX.IM.CH.AVGBS.Properties.Resources.BatchXmlErrors);
            var log = log4net.LogManager.GetLogger(GetType());
            foreach (XmlSchemaException exception in exceptions)
            {
                log.Error(exception.Message, exception);
            }
        }

        /// <summary>
        /// The log entry goes to a logger named after the type that caught the exception, not after
        /// this class.
        /// </summary>
        public void ShowException(Exception exception, Type catchedby)
        {
            this.ShowMessage(MessageType.Error, exception.Message);
            log4net.LogManager.GetLogger(catchedby).Error(exception.Message,exception);
        }
    }
}
