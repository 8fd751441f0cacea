/*
 * Generic XML helper for T. It reads an XSD schema once in the constructor, deserializes and
 * serializes T with XmlSerializer, and checks XML documents against that schema. Problems found
 * while reading the schema and while validating go through one handler into the CheckResults list.
 * CheckXmlContent clears that list before each check, so the list holds only the latest check, and
 * messages from reading the schema are lost at the first check.
 */
namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Serialization
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    public class Serializer<T>
    {
        private System.Xml.Schema.XmlSchema schema;
        private System.Xml.Schema.ValidationEventHandler ValEventHandler;
        private List<string> _checkResults = new List<string>();

        public Serializer(StreamReader schemastream)
        {
            this.ValEventHandler = new ValidationEventHandler(Schema_ValidationEventHandler);
            this.schema = XmlSchema.Read(schemastream, this.ValEventHandler);
        }

        public List<string> CheckResults => _checkResults;

        public T Deserialize(string filename)
        {
            // Empty names are rejected with ArgumentNullException, just like null.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }
            StreamReader streamreader = new StreamReader(filename);
            // The overload below closes this reader after it reads.
            return Deserialize(streamreader);
        }

        public T Deserialize(StreamReader streamreader)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            T result = (T)xmlSerializer.Deserialize(streamreader);
            // The caller's reader is closed here, so it cannot be used again afterwards.
            streamreader.Close();
            return result;
        }

        public void Serialize(string filename, T obj)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }
            // For a reference type T this rejects null; for a value type it rejects its default,
            // for example 0 when T is int.
            if (EqualityComparer<T>.Default.Equals(obj, default(T)))
            {
                throw new ArgumentNullException(nameof(obj));
            }
            // StreamWriter creates the file or overwrites an existing one.
            System.IO.TextWriter textWriter = new StreamWriter(filename);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            xmlSerializer.Serialize(textWriter, obj);
            textWriter.Close();
        }

        public bool CheckXmlContent(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as a DTD or external
            // entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(filename);
            return CheckXmlContent(xmlDocument);
        }

        public bool CheckXmlContent(XmlDocument xmldocument)
        {
            if (xmldocument == null)
            {
                throw new ArgumentNullException(nameof(xmldocument));
            }
            _checkResults.Clear();
            try
            {
                // Validate sends each schema problem to the handler, which adds it to
                // CheckResults.
                xmldocument.Schemas.Add(this.schema);
                xmldocument.Validate(this.ValEventHandler);
            }
            catch (Exception ex)
            {
                // An exception from adding the schema or from validating becomes one more message,
                // so the method returns false instead of throwing.
                _checkResults.Add(ex.Message);
            }
            // Warnings count too, because the handler does not check severity; true means no
            // message at all was added.
            if (_checkResults.Count > 0)
            {
                return false;
            }
            return true;
        }

        private void Schema_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            _checkResults.Add(e.Message);
        }
    }
}
