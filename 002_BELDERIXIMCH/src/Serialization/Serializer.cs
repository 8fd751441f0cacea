namespace BELDERIX.IM.CH.Serialization {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// A general purpose xml serializer and deserializer, including a xml scheme check.
    /// </summary>
    /// <typeparam name="T">Type of the serializer result.</typeparam>
    public class Serializer<T> {
        /// <summary>
        /// Xml schema of the type T.
        /// </summary>
        private XmlSchema schema;

        /// <summary>
        /// Delegate for the schema validation.
        /// </summary>
        private ValidationEventHandler ValEventHandler;

        /// <summary>
        /// List of xml scheme check results
        /// </summary>
        private List<string> _checkResults = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Serializer{T}" /> class.
        /// </summary>
        /// <param name="schemastream">The XML scheme stream.</param>
        public Serializer(StreamReader schemastream) {
            // The same handler serves both schema reading and document validation, so schema load
            // errors and validation errors end up in one results list.
            this.ValEventHandler = new ValidationEventHandler(this.Schema_ValidationEventHandler);
            this.schema = XmlSchema.Read(schemastream, this.ValEventHandler);
        }

        //member/property access

        /// <summary>
        /// Gets the list of xml scheme check results.
        /// </summary>
        /// <value>The list of xml scheme check results.</value>
        public List<string> CheckResults {
            get {
                return this._checkResults;
            }
        }

        /// <summary>
        /// Deserialize an file instance.
        /// </summary>
        /// <param name="filename">File path which should be deserialized.</param>
        /// <returns>A deserialized instance of the type T.</returns>
        public T Deserialize(string filename) {
            // An empty path is rejected with the same exception as null.
            if (string.IsNullOrEmpty(filename)) {
                throw new ArgumentNullException("filename");
            }

            // The reader is closed after the read, also when deserialization throws.
            using (var streamreader = new StreamReader(filename)) {
                return this.Deserialize(streamreader);
            }
        }

        /// <summary>
        /// Deserialize an stream instance.
        /// </summary>
        /// <param name="streamreader">Stream reader which should be deserialized.</param>
        /// <returns>A deserialized instance of the type T.</returns>
        public T Deserialize(StreamReader streamreader) {
            var xmlserializer = new XmlSerializer(typeof(T));

            // XmlSerializer throws InvalidOperationException on malformed or non-matching XML. No
            // schema check happens here; call CheckXmlContent first when validation is needed.
            var result = (T)xmlserializer.Deserialize(streamreader);
            streamreader.Close();
            return result;
        }

        /// <summary>
        /// Serialize an instance of the type T.
        /// </summary>
        /// <param name="filename">Path of the file where the instance should be serialized.</param>
        /// <param name="obj">Instance of the type T.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void Serialize(string filename, T obj) {
            if (filename == null) {
                throw new ArgumentNullException("filename");
            }

            if (obj == null) {
                throw new ArgumentNullException("obj");
            }

            // StreamWriter creates or overwrites the file. If Serialize throws, Close is skipped
            // and the file may be left partly written and locked.
            TextWriter textWriter = new StreamWriter(filename);
            var xmlserializer = new XmlSerializer(typeof(T));
            xmlserializer.Serialize(textWriter, obj);
            textWriter.Close();
        }

        /// <summary>
        /// Checkes xml scheme check.
        /// </summary>
        /// <param name="filename">The XML file path which should be checked.</param>
        /// <returns>A value indicating whether the xml scheme check has no errors or not.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool CheckXmlContent(string filename) {
            if (filename == null) {
                throw new ArgumentNullException("filename");
            }

            var xmltoinspect = new XmlDocument();
            xmltoinspect.Load(filename);
            return this.CheckXmlContent(xmltoinspect);
        }

        /// <summary>
        /// Checkes xml scheme check.
        /// </summary>
        /// <param name="xmldocument">The XML document which should be checked.</param>
        /// <returns>A value indicating whether the xml scheme check has no errors or not.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool CheckXmlContent(XmlDocument xmldocument) {
            if (xmldocument == null) {
                throw new ArgumentNullException("xmldocument");
            }

            // Results from a previous check are cleared, so CheckResults only ever reflects the
            // most recent call.
            this._checkResults.Clear();

            try {
                // Adding the schema again on a second validation of the same document can throw.
                // That exception is caught below and counted as a failure.
                xmldocument.Schemas.Add(this.schema);
                xmldocument.Validate(this.ValEventHandler);
            }
            catch (Exception ex) {
                // Exceptions from loading or compiling the schema are reported as check results,
                // so the method returns false instead of throwing.
                this._checkResults.Add(ex.Message);
            }

            // Warnings and errors both go through the handler, so a document that produces only
            // warnings also fails the check.
            if (this._checkResults.Count > 0) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validation event handler writes the validation result into the check results list
        /// </summary>
        /// <param name="sender">sender of the validation event</param>
        /// <param name="e">validation event arguments</param>
        private void Schema_ValidationEventHandler(object sender, ValidationEventArgs e) {
            this._checkResults.Add(e.Message);
        }
    }
}
