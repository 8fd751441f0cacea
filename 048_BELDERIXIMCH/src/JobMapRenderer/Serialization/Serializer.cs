/*
 * Reads and writes objects of type T as XML through XmlSerializer, and validates XML documents
 * against a schema loaded once in the constructor. One handler collects both schema-read messages
 * and validation messages into CheckResults. Each CheckXmlContent call clears that list first, so
 * after a check it holds only that check's messages. SerializerHelps looks up an embedded schema
 * resource whose stream can be wrapped for the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.JobMapRenderer.Serialization
{
	public class Serializer<T>
	{
		private XmlSchema schema;
		private ValidationEventHandler ValEventHandler;

		private readonly List<string> _checkResults = new List<string>();

		public Serializer(StreamReader schemastream)
		{
			// The handler is kept so the same method collects messages from reading the schema and
			// from validating documents.
			ValEventHandler = Schema_ValidationEventHandler;
			schema = XmlSchema.Read(schemastream, ValEventHandler);
		}

		public List<string> CheckResults => _checkResults;

		public T Deserialize(string filename)
		{
			// An empty name is rejected with ArgumentNullException as well.
			if (string.IsNullOrEmpty(filename))
			{
				throw new ArgumentNullException(nameof(filename));
			}

			var myFileStreamReader = new StreamReader(filename);
			return Deserialize(myFileStreamReader);
		}
		/// <summary>
		/// No schema validation happens here; CheckXmlContent is a separate step.
		/// </summary>
		public T Deserialize(StreamReader streamreader)
		{
			XmlSerializer deserial = new XmlSerializer(typeof(T));

			var obj = (T)deserial.Deserialize(streamreader);

			// Closes the caller's reader, so it cannot be reused after this call.
			streamreader.Close();

			return obj;
		}

		public void Serialize(string filename, T obj)
		{
			if (filename == null)
				throw new ArgumentNullException("filename");
			// Rejects null for reference types and the default value for value types, for example
			// 0 when T is int.
			if (EqualityComparer<T>.Default.Equals(obj, default(T)))
			{
				throw new ArgumentNullException("obj");
			}
			// StreamWriter replaces any existing file at this path.
			TextWriter myTextWriter = new StreamWriter(filename);
			XmlSerializer serial = new XmlSerializer(typeof(T));   //Serializer-Objekt erzeugen
			serial.Serialize(myTextWriter, obj);  //Objekt serialisieren
			myTextWriter.Close();
		}

		public bool CheckXmlContent(string filename)
		{
			if (filename == null)
			{
				throw new ArgumentNullException("filename");
			}

			XmlDocument document = new XmlDocument();
			document.Load(filename);
			return (CheckXmlContent(document));
		}

		public bool CheckXmlContent(XmlDocument xmldocument)
		{
			if (xmldocument == null)
			{
				throw new ArgumentNullException("xmldocument");
			}
			// Cleared first so the result reflects only this document.
			this._checkResults.Clear();
			try
			{
				xmldocument.Schemas.Add(this.schema);
				xmldocument.Validate(ValEventHandler);
			}
			catch (Exception e)
			{
				// Exceptions are stored as messages, so the method returns false instead of
				// throwing.
				this._checkResults.Add(e.Message);
			}

			// The handler stores every message regardless of severity, so a warning alone also
			// yields false.
			if (this._checkResults.Count > 0)
				return (false);
			return true;
		}

		private void Schema_ValidationEventHandler(object sender, ValidationEventArgs e)
		{
			this._checkResults.Add(e.Message);
		}
	}

	public static class SerializerHelps
	{
		public static Stream getSchemaStream(string xsd_name, bool withException)
		{
			// Load the schema
			Stream schemaStream = null;

			string schemaName = null;
			// The first resource name that contains xsd_name anywhere wins.
			foreach (string res in Assembly.GetExecutingAssembly().GetManifestResourceNames())
			{
				if (res.Contains(xsd_name))
				{
					schemaName = res;
					break;
				}
			}

			if (schemaName != null)
			{
				schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaName);
				if (schemaStream == null & withException)
				{
					throw (new ApplicationException(String.Format("{0}: {1}", "Schema_not_found", schemaName)));
				}
			}
			else if (withException)
			{
				// schemaName is null here, so the message has nothing after the colon.
				throw (new ApplicationException(String.Format("{0}: {1}", "Schema_not_found", schemaName)));
			}

			// Null when no resource matched and withException is false.
			return schemaStream;
		}

	}
}
