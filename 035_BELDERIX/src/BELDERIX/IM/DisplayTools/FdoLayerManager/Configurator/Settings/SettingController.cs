using Microsoft.Win32;
using System;
using System.Reflection;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Settings
{
    /// <summary>
    /// Config service that acts as a singleton
    /// </summary>
    public static class SettingController
    {
        #region Properties

        /// <summary>
        /// Returns Version as string
        /// ONLY USE MAJOR MINOR MICROBUILD
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyVersionString()
        {
            // This is the version of the assembly containing SettingController, which need not be
            // the started executable.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string versionString = string.Format("Version: {0}.{1}.{2}",
                version.Major,
                version.Minor,
                version.Build);
            return versionString;
        }
        #endregion Properties
    }
}
