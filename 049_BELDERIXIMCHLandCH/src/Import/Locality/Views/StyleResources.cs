/*
 * An empty ResourceDictionary subclass that adds nothing to its base.
 */
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Views
{
    public class StyleResources : ResourceDictionary
    {
    }
}
