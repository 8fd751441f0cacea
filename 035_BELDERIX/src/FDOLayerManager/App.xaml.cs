using System.Windows;
using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Controller;
using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Converter;
using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Model;

namespace FDOLayerManager
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
