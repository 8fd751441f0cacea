/*
 * One XmlSerializer for Transfer, built once and shared by the reader and writer classes.
 */
using System;
using System.Xml.Serialization;
using BELDERIX.IM.CH.AVGBS.Converter.Domain;

namespace BELDERIX.IM.CH.AVGBS.Converter.IO
{
    public static class TransferXmlSerializer
    {
        #region Fields

        public static readonly XmlSerializer Default = new XmlSerializer(typeof(Transfer));
        
        #endregion
    }
}
