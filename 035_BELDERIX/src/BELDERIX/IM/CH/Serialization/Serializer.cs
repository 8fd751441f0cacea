using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Serialization
{
    /// <summary>
    /// Der Serializer ermöglicht serialisieren eines Pocos zu Xml bzw. deserialisieren von Xml zu einem Poco
    /// </summary>
    /// <typeparam name="T">der Datentyp bzw. die Klasse, die serialisiert/deserialisiert werden soll</typeparam>
    public class Serializer<T>
    {
        private XmlSchema schema;
        private List<string> _checkResults = new List<string>();
        private ValidationEventHandler ValEventHandler;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Serializer{T}"/> class.
        /// </summary>
        /// <param name="schemastream">Das in XML96 Standard definierte XmlSchema</param>
        public Serializer(StreamReader schemastream)
        {
            // The handler is stored so that schema-reading errors and document validation errors
            // both go into the same _checkResults list. Schema-reading errors are lost at the next
            // CheckXmlContent call, which clears the list.
            ValEventHandler = Schema_ValidationEventHandler;
            schema = XmlSchema.Read(schemastream, ValEventHandler);
        }

        /// <summary>
        /// Überprüft ein Xml-File inhaltlich, handelt es sich um gültige Werte oder nicht
        /// </summary>
        /// <param name="filename">dateiname-Laufwerk-Pfuad</param>
        /// <returns><c>true</c> bei erfolgreicher Prüfung, sonst <c>false</c></returns>
        /// <exception cref="System.ArgumentNullException">filename</exception>
        public bool CheckXmlContent(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            XmlDocument _doc = new XmlDocument();

            _doc.Load(filename);

            return CheckXmlContent(_doc);
        }

        /// <summary>
        /// Überprüft ein Xml-File inhaltlich, handelt es sich um gültige Werte oder nicht
        /// </summary>
        /// <param name="xmldocument">Xml-File, welches geprüft wird.</param>
        /// <returns><c>true</c> bei erfolgreicher Prüfung, sonst <c>false</c></returns>
        /// <exception cref="System.ArgumentNullException">xmldocument</exception>
        public bool CheckXmlContent(XmlDocument xmldocument)
        {
            if (xmldocument == null)
            {
                throw new ArgumentNullException(nameof(xmldocument));
            }

            // Results cover only the current call. CheckResults hands out this same list instance,
            // so a caller holding it sees its contents change with each check.
            _checkResults.Clear();

            try
            {
                xmldocument.Schemas.Add(schema);
                // With a handler given, validation errors are reported to the handler rather than
                // thrown. Only other failures reach the catch below.
                xmldocument.Validate(ValEventHandler);
            }
            catch (Exception ex)
            {
                _checkResults.Add(ex.Message);
            }

            // True only when neither the handler nor the catch recorded a message.
            return _checkResults.Count <= 0;
        }

        private void Schema_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            _checkResults.Add(e.Message);
        }

        /// <summary>
        /// Liefert das Ergebnis einer inhaltlichen prüfung eines Xml Files zurück
        /// </summary>
        public List<string> CheckResults
        {
            get { return _checkResults; }
        }

        /// <summary>
        /// Führt die De-Serialisierung von Xml auf den POCO durch.
        /// </summary>
        /// <param name="filename">dateiname ->Pfad-Laufwerk-Name</param>
        /// <returns>POCO</returns>
        /// <exception cref="System.ArgumentNullException">filename</exception>
        public T Deserialize(string filename)
        {
            // An empty path is rejected here as well, while CheckXmlContent(string) and Serialize
            // check only for null.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            // The reader is handed to the overload below, which closes it.
            using (StreamReader _xmlfilestream = new StreamReader(filename))
            {
                return Deserialize(_xmlfilestream);
            }
        }

        /// <summary>
        /// Führt die De-Serialisierung von Xml auf den POCO durch.
        /// </summary>
        /// <param name="streamreader">Stream, wenn Xml in Array of byte-Pattern vorliegt.</param>
        /// <returns>POCO</returns>
        public T Deserialize(StreamReader streamreader)
        {
            XmlSerializer _xmlSerializer = new XmlSerializer(typeof(T));

            T _obj = (T)_xmlSerializer.Deserialize(streamreader);

            // The reader is closed here, so a caller must not use the stream again after this
            // call.
            streamreader.Close();

            return _obj;
        }

        /// <summary>
        /// Serialisiert den POCO zu Xml.
        /// </summary>
        /// <param name="filename">dateiname ->Pfad-Laufwerk-Name</param>
        /// <param name="obj">POCO</param>
        /// <exception cref="System.ArgumentNullException">filename
        /// or
        /// obj</exception>
        public void Serialize(string filename, T obj)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // StreamWriter(path) overwrites an existing file rather than appending.
            TextWriter _textWriter = new StreamWriter(filename);

            XmlSerializer _xmlSerializer = new XmlSerializer(typeof(T));

            _xmlSerializer.Serialize(_textWriter, obj);

            _textWriter.Close();
        }
    }
}
