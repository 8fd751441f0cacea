/*
 * Application class with no members of its own.
 */
using System.Windows;

namespace BELDERIX.LM.CH.XmlConverter
{
    public class App : Application
    {
    }
}
