/*
 * Builds a WPF DataTemplate at runtime from a XAML string: a DockPanel with an Image bound to
 * Image and a Button bound to Text and Clicky, so it fits FdoLayerManagerComboBoxButtonItem
 * objects.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model
{
    public static class FdoLayerManagerDataTemplate
    {
        public static DataTemplate GetTemplate()
        {
            String xamlString = "<DataTemplate\r\n" +
                "               xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" >\r\n" +
                "            <DockPanel>\r\n" +
                "                <Image Source=\"{Binding Image}\"></Image> \r\n" +
                "                <Button\r\n" +
                "                        Content=\"{Binding Text}\"\r\n" +
                "                        CommandParameter=\"{Binding Text}\"\r\n" +
                "                        Command=\"{Binding Clicky}\"\r\n" +
                "            ></Button>\r\n" +
                "            </DockPanel>\r\n" +
                "        </DataTemplate>";

            // XamlReader.Parse throws on malformed markup, and the as cast yields null if the root
            // is not a DataTemplate.
            return XamlReader.Parse(xamlString) as DataTemplate;
        }
    }
}
