using System;
using System.Runtime.Serialization;
using Antlr.Runtime;
using BELDERIX.IM.CH.InterlisImport.ILI;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport
{
    /// <summary>
    /// The Exception for errors in the lexer or parser.
    /// </summary>
#pragma warning disable 618
    public class ParsingException : IMException
#pragma warning restore 618
    {
        /// <summary>
        /// Same as the two-argument constructor with no inner exception.
        /// </summary>
        internal ParsingException(string message)
            : this(message, null)
        { }

        internal ParsingException(string message, Exception inner)
            : base(message, inner, null)
        { }

        /// <summary>
        /// -1 marks an unknown position. Message adds position details only when both line and
        /// column are set.
        /// </summary>
        private int line = -1;
        private int column = -1;

        /// <summary>
        /// Null means it is not known whether the input was tainted.
        /// </summary>
        private bool? tainted;

        /// <summary>
        /// The line of the error (1-based) or -1 if unknown
        /// </summary>
        public int Line
        {
            get { return line; }
            set { line = value; }
        }

        /// <summary>
        /// The column of the error (1-based) or -1 if unknown
        /// </summary>
        public int Column
        {
            get { return column; }
            set { column = value; }
        }

        /// <summary>
        /// Error message without additional information
        /// </summary>
        public override string Message
        {
            get
            {
                var message = base.Message;
                // Example: line 12, column 5 gives LineColumnMessage formatted with 12, 5 and the
                // base message. Line 12 with column -1 returns the base message unchanged.
                if (line != -1 && column != -1)
                {
                    message = string.Format(Properties.Resources.LineColumnMessage, line, column, message);
                }
                return message;
            }
        }

        /// <summary>
        /// Indicated whether the error occured in a tainted context (has been provided by
        /// a potentially unsecure source).
        /// </summary>
        [Autodesk.Map.IM.Exception.IndustryModelExceptionExtraInfo]
        public bool? InputIsTainted
        {
            get { return tainted; }
            // Only code inside this assembly can mark the input as tainted.
            internal set { tainted = value; }
        }
    }

    /// <summary>
    /// An exception for our lexer.
    /// </summary>
    public class LexerFailedException : ParsingException
    {
        /// <summary>
        /// The lexer and parser exceptions keep the ANTLR RecognitionException as the inner
        /// exception.
        /// </summary>
        internal LexerFailedException(string message, RecognitionException inner) : base(message, inner) { }
    }
    /// <summary>
    /// An exception for our parser.
    /// </summary>
    public class ParserFailedException : ParsingException
    {
        internal ParserFailedException(string message, RecognitionException inner) : base(message, inner) { }
    }

    /// <summary>
    /// An exception with informations on the feature.
    /// </summary>
    [Serializable]
    public class FeatureInserterException : IMException
    {
        /// <summary>
        /// The message is always the fixed UnableToInsertFeature text; the cause is found only in
        /// the inner exception.
        /// </summary>
        internal FeatureInserterException(Exception innerException)
            : base(Properties.Resources.UnableToInsertFeature, innerException, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="FeatureInserterException"/> class during deserialization.</summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected FeatureInserterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// If the feature-class does give do definition in the interlis file.
    /// </summary>
    [Serializable]
    public class UnknownFeatureClassException : IMException
    {
        internal UnknownFeatureClassException(string fcName)
            : base(string.Format(Properties.Resources.UnknownFeatureClassErrorMsg, fcName))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="UnknownFeatureClassException"/> class during deserialization.</summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected UnknownFeatureClassException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// An Exception for 'tid already used'.
    /// </summary>
    [Serializable]
    public class TidNotUniqueException : IMException
    {
        /// <summary>
        /// The format arguments are the tid first and then the table name. The table must not be
        /// null, because table.Name is read while the base call is built.
        /// </summary>
        internal TidNotUniqueException(BELDERIX.IM.CH.InterlisImport.ILI.Table table, object tid)
            : base(string.Format(Properties.Resources.TidNotUniqueErrorMsg, tid, table.Name))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TidNotUniqueException"/> class during deserialization.</summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected TidNotUniqueException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// An Exception during execution of a record handler
    /// </summary>
    [Serializable]
    public class RecordHandlerException : IMException
    {

        /// <summary>
        /// The record is stored under the key "record" by GetObjectData and read back by the
        /// deserialization constructor. Both must keep the same key, and the Record type then has
        /// to be serializable as well.
        /// </summary>
        private BELDERIX.IM.CH.InterlisImport.ITF.Record record;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="record">the record being processed when the exception occured</param>
        /// <param name="message">message for describing the exception</param>
        public RecordHandlerException(BELDERIX.IM.CH.InterlisImport.ITF.Record record, string message)
            : base(message)
        {
            this.record = record;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="record">the record being processed when the exception occured</param>
        /// <param name="message">message for describing the exception</param>
        /// <param name="inner">an inner exception</param>
        public RecordHandlerException(BELDERIX.IM.CH.InterlisImport.ITF.Record record, string message, Exception inner)
            : base(message, inner, null)
        {
            this.record = record;
        }

        /// <summary>Initializes a new instance of the <see cref="RecordHandlerException"/> class during deserialization.</summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected RecordHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the value written under "record" in GetObjectData.
            record = (BELDERIX.IM.CH.InterlisImport.ITF.Record)info.GetValue("record", typeof(BELDERIX.IM.CH.InterlisImport.ITF.Record));
        }

        /// <summary>
        /// The record which caused the exception
        /// </summary>
        public BELDERIX.IM.CH.InterlisImport.ITF.Record Record
        {
            get
            {
                return record;
            }
        }

        /// <summary>
        /// called when exception is serialized
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">serialization context</param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base data is written first, then the record is added alongside it.
            base.GetObjectData(info, context);
            info.AddValue("record", record);
        }
    }
}
