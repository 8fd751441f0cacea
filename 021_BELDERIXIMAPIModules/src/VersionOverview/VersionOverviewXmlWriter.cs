/*
 * Writes a VersionOverviewController to a caller-supplied XmlWriter with XmlSerializer, so the XML
 * follows the XmlElement and XmlIgnore attributes on the controller.
 */
namespace BELDERIX.IM.API.Modules.VersionOverview;

using System;
using System.Xml;
using System.Xml.Serialization;

internal sealed class VersionOverviewXmlWriter
{

    public void Write(XmlWriter xmlWriter, VersionOverviewController versionOverviewController)
    {
        // A null writer is rejected up front with ArgumentNullException; the controller argument
        // itself is not checked here.
        if (xmlWriter == null)
        {
            throw new ArgumentNullException(nameof(xmlWriter));
        }

        var serializer = new XmlSerializer(typeof(VersionOverviewController));

        serializer.Serialize(xmlWriter, versionOverviewController);
    }
}
