/*
 * Copies product pictures into the user's AutoCAD Map 3D setup once per product major.minor
 * version by running a batch file from the product's Program Files folder. A marker text file
 * under LocalAppData records that the copy was attempted, and whether that file exists is the only
 * installed check. The marker's name comes from the assembly's product attribute and file version.
 * The batch folder name comes from a matching Uninstall registry entry, or from a title-plus-year
 * fallback. Result objects carry a success flag and messages from the lookup through to the
 * launch, and their outcome is written into the marker.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using Microsoft.Win32;

namespace BELDERIX.IM.API.AcadMapUserFiles;

public static class AcadMapUserPicsHelper
{
    /// <summary>
    /// Returns true without launching anything when the marker exists. Otherwise it returns whether
    /// the marker could be written, not whether the copy worked.
    /// </summary>
    public static bool InstallProductPics(Assembly assembly)
    {
        if (ProductPicsAreInstalled(assembly))
        {
            return true;
        }

        return InstallPics(assembly);
    }

    /// <summary>
    /// A forceInstall of true skips the marker check, so the batch runs and the marker is rewritten
    /// even when it already exists.
    /// </summary>
    public static bool InstallProductPics(Assembly assembly, bool forceInstall)
    {
        if (!forceInstall && ProductPicsAreInstalled(assembly))
        {
            return true;
        }

        return InstallPics(assembly);
    }

    public static bool ProductPicsAreInstalled(Assembly assembly)
    {
        var productName = GetProductName(assembly);
        var version = GetProductVersion(assembly);
        var installationStateFilePath = GetPicsInstallationStateFilePath(productName, version);

        try
        {
            return File.Exists(installationStateFilePath);
        }
        catch (Exception)
        {
            // An exception in the check counts as installed, so installation is skipped rather
            // than attempted.
            return true;
        }
    }

    private static bool InstallPics(Assembly assembly)
    {
        // Lookup problems never set Success to false. They only add messages, and the fallback
        // path is still used.
        var productPicsCopyBatchPathResult = GetProductPicsCopyBatchPath(assembly);

        Result result;

        try
        {
            var process = new Process()
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = "cmd",
                    Arguments = "/c \"" + productPicsCopyBatchPathResult.Value + "\"",
                    RedirectStandardError = false,
                    RedirectStandardOutput = false
                }
            };
            // Start returns once cmd is launched and the batch is not awaited, so Success here
            // means only that the process started.
            process.Start();
            // Copies the lookup's Success and messages. Because the marker text for a successful
            // launch is only "Copy success", lookup messages are not written in that case.
            result = new Result(productPicsCopyBatchPathResult);
        }
        catch (Exception ex)
        {
            // Success becomes false, and the messages are the lookup messages, then the separator,
            // then the exception text.
            result = new Result(ex.Message, false, productPicsCopyBatchPathResult);
        }

        // The marker is written after a failed launch as well, so the unforced overload does not
        // run the batch again for this version.
        return SetPicsInstallationState(assembly, result);
    }

    private static bool SetPicsInstallationState(Assembly assembly, Result result)
    {
        var productName = GetProductName(assembly);
        var version = GetProductVersion(assembly);
        var installationStateFilePath = GetPicsInstallationStateFilePath(productName, version);
        var messages = result.Success ? $"{DateTime.Now} - Copy success" : $"{DateTime.Now} - Copy error{Environment.NewLine}{Environment.NewLine}{result.Messages}";

        try
        {
            // WriteAllText does not create folders, so the marker folder is created first. Any
            // failure while writing returns false.
            Directory.CreateDirectory(Path.GetDirectoryName(installationStateFilePath));
            File.WriteAllText(installationStateFilePath, messages);

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// First throws InvalidOperationException when the assembly has no AssemblyProductAttribute,
    /// and none of its callers here catch it.
    /// </summary>
    private static string GetProductName(Assembly assembly)
    {
        return assembly
            .GetCustomAttributes<AssemblyProductAttribute>()
            .First()
            .Product;
    }

    /// <summary>
    /// Returns null when ProductManager finds no product with this name.
    /// </summary>
    private static string GetProductTitle(Assembly assembly)
    {
        var name = GetProductName(assembly);
        var productManager = ProductManager.GetInstance();
        var product = productManager.GetProductByName(name);

        return product?.Title;
    }

    private static string GetProductVersion(Assembly assembly)
    {
        var fvi = FileVersionInfo.GetVersionInfo(assembly.Location);

        return $"{fvi.FileMajorPart}.{fvi.FileMinorPart}";
    }

    private static string GetProductMajor(Assembly assembly)
    {
        var fvi = FileVersionInfo.GetVersionInfo(assembly.Location);

        return fvi.FileMajorPart.ToString();
    }

    private static string GetPicsInstallationStateFilePath(string productName, string version)
    {
        // Spaces and dots become underscores: product "A B" with version "25.1" gives
        // "A_B_25_1.txt". A new minor version therefore gets a new marker and installs again.
        var userInstallationStateFileName = $"{productName.Replace(' ', '_')}_{version.Replace('.', '_')}.txt";

        return Path.Combine(
            Environment.GetEnvironmentVariable("LocalAppData"),
            "BELDERIX AG",
            "AutoCAD_Map3D_FilesInstallation",
            "Pics",
            userInstallationStateFileName
        );
    }

    /// <summary>
    /// Yields &lt;ProgramFiles&gt;\BELDERIX AG\&lt;full product name&gt;\AutoCAD Map
    /// 3D\copy_pics_to_user.bat. The name lookup becomes the inner result, so its messages travel
    /// with the path.
    /// </summary>
    private static Result<string> GetProductPicsCopyBatchPath(Assembly assembly)
    {
        var productNameResult = GetFullProductName(assembly);
        var programFilesPath = Environment.GetEnvironmentVariable("ProgramFiles");

        return new Result<string>(Path.Combine(programFilesPath, "BELDERIX AG", productNameResult.Value, "AutoCAD Map 3D", "copy_pics_to_user.bat"), productNameResult);
    }

    /// <summary>
    /// Scans the HKLM Uninstall subkeys in enumeration order and returns the first one whose
    /// Publisher, DisplayName and DisplayVersion start with the company name, the product title and
    /// the major.minor version. If none matches, it returns the fallback name with a message.
    /// </summary>
    private static Result<string> GetFullProductName(Assembly assembly)
    {
        var version = GetProductVersion(assembly);
        var productTitle = GetProductTitle(assembly);

        const string registeredProductsPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        try
        {
            var registeredProductsKey = Registry.LocalMachine.OpenSubKey(registeredProductsPath);

            if (registeredProductsKey is null)
            {
                return new Result<string>(GetFallbackFullProductName(assembly, productTitle), message: $"Could not find registry path: {registeredProductsPath}");
            }

            var subKeyNames = registeredProductsKey.GetSubKeyNames();

            foreach (var registeredProductKeyName in subKeyNames)
            {
                var registeredProductKey = registeredProductsKey.OpenSubKey(registeredProductKeyName);
                var isBELDERIXProduct = SubKeyValueStartsWith(registeredProductKey, "Publisher", "BELDERIX AG");
                var isProductTitle = SubKeyValueStartsWith(registeredProductKey, "DisplayName", productTitle);
                // This is a prefix match, so version "25.1" also matches a DisplayVersion of
                // "25.10".
                var isVersion = SubKeyValueStartsWith(registeredProductKey, "DisplayVersion", version);

                if (isBELDERIXProduct && isProductTitle && isVersion)
                {
                    var fullProductName = (string) registeredProductKey.GetValue("DisplayName");
                    return new Result<string>(fullProductName);
                }
            }

            return new Result<string>(GetFallbackFullProductName(assembly, productTitle), message: "Could not find BELDERIX product installation registry key.");
        }
        catch (Exception ex)
        {
            // An exception during the scan yields the fallback name with the exception text as its
            // message, and Success stays true. This includes the exception raised when a subkey
            // opens as null.
            return new Result<string>(GetFallbackFullProductName(assembly, productTitle), ex.Message);
        }
    }

    private static string GetFallbackFullProductName(Assembly assembly, string productTitle)
    {
        // A file major version of 25 gives "<title> 2025".
        return $"{productTitle} 20{GetProductMajor(assembly)}";
    }

    private static bool SubKeyValueStartsWith(RegistryKey subKey, string valueName, string startWithValue)
    {
        var value = (string) subKey.GetValue(valueName);

        if (value is null)
        {
            return false;
        }

        if (!value.StartsWith(startWithValue))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Holds a success flag and message text. Its constructors either copy an inner result or merge
    /// a new message onto it.
    /// </summary>
    private class Result
    {
        internal bool Success { get; set; }
        internal string Messages { get; set; }

        private string messageSeperator = $"{Environment.NewLine}{Environment.NewLine}--------------------------------------------------------------------------------------------------{Environment.NewLine}{Environment.NewLine}";

        internal Result(string message, bool success)
        {
            Success = success;
            Messages = message;
        }

        internal Result(Result innerResult)
        {
            Success = innerResult.Success;
            Messages = innerResult.Messages;
        }

        internal Result(string message, bool success, Result innerResult)
        {
            // The result fails if either side failed. An inner result with empty messages still
            // puts a leading separator before the new message.
            Success = success && innerResult.Success;
            Messages = string.Join(messageSeperator, innerResult.Messages, message);
        }
    }

    /// <summary>
    /// Adds a payload value. By default a new value counts as successful with an empty message.
    /// </summary>
    private class Result<T> : Result
    {
        internal T Value { get; set; }

        internal Result(T value, string message = "", bool success = true) : base(message, success)
        {
            Value = value;
        }

        internal Result(T value, Result innerResult) : base(innerResult)
        {
            Value = value;
        }
    }
}
