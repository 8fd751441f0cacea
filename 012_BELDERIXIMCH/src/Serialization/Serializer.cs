/*
 * Reads and writes objects of type T as XML with XmlSerializer and validates XML documents against
 * one schema read in the constructor. Schema-reading and validation messages both go through one
 * handler into a shared list. CheckXmlContent clears that list before each check, and CheckResults
 * exposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BELDERIX.IM.CH.Serialization
{
  public class Serializer<T>
  {
    /// <summary>
    /// Until the first check, this holds only messages from reading the schema; after that, only
    /// those of the latest check.
    /// </summary>
    List<string> _checkResults = new List<string>();
    System.Xml.Schema.ValidationEventHandler ValEventHandler = null;
    XmlSchema schema;

    public Serializer(StreamReader schemastream)
    {
      ValEventHandler = new System.Xml.Schema.ValidationEventHandler(Schema_ValidationEventHandler);
      schema = XmlSchema.Read(schemastream, ValEventHandler);
    }

    public List<string> CheckResults
    {
      get { return _checkResults; }
    }

    public T Deserialize( string filename)
    {
      if (string.IsNullOrEmpty(filename))
      {
        throw new ArgumentNullException("filename");
      }

      StreamReader reader = new StreamReader(filename);

      return Deserialize(reader);
    }

    public T Deserialize(StreamReader streamreader)
    {
        XmlSerializer xs = new XmlSerializer(typeof(T));
        T tobj = (T)xs.Deserialize(streamreader);
        // Closes the reader passed in, so the caller cannot reuse it afterwards.
        streamreader.Close();
        return tobj;
    }

    public void Serialize(string filename, T obj)
    {
      if (filename == null)
      {
        throw new ArgumentNullException("filename");
      }

      // Rejects default(T): null for reference types, and for a value type its zero value, e.g. 0
      // for int.
      if (EqualityComparer<T>.Default.Equals(obj,default(T)))
      {
        throw new ArgumentNullException("obj");
      }

      TextWriter writer = new StreamWriter(filename);
      XmlSerializer xs = new XmlSerializer(typeof(T));
      xs.Serialize(writer, obj);

      writer.Close();
    }

    public bool CheckXmlContent( string filename)
    {
      if (filename == null)
      {
        throw new ArgumentNullException("filename");
      }
      XmlDocument xmldocument = new XmlDocument();
      xmldocument.Load(filename);
      return CheckXmlContent(xmldocument);
     
    }

    public bool CheckXmlContent(XmlDocument xmldocument)
    {
      if (xmldocument == null)
      {
        throw new ArgumentNullException("xmldocument");
      }

      _checkResults.Clear();  

      try
      {
        xmldocument.Schemas.Add(schema);
      
        xmldocument.Validate(ValEventHandler);

      }
      catch (Exception e)
      {
        // An exception while adding the schema or validating is recorded like a validation
        // message, so the check returns false instead of throwing.
        _checkResults.Add(e.Message);
      }

     if(_checkResults.Count>0)
       return false;

     return true;
    }

    private void Schema_ValidationEventHandler(object sender, ValidationEventArgs e)
    {
      _checkResults.Add(e.Message);
    }

  }
}
