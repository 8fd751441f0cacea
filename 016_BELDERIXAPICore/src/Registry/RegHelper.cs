/*
 * Builds and keeps the registry subkey path for a product and release, rejecting null or empty
 * names. The path is worked out once in the constructor, so all three properties stay fixed for
 * the object's life.
 */
using System;

using BELDERIX.API.Core.Properties;

namespace BELDERIX.API.Core.Registry;

public class RegHelper
{
    /// <summary>
    /// Release used by the one-argument constructor.
    /// </summary>
    private const string CURRENTAPIRELEASENAME = "R2025";

    #region Properties

    public string ProductName { get; }
    public string ReleaseName { get; }
    public string ProductRegPath { get; }

    #endregion Properties

    #region Constructor

    public RegHelper(string productName)
    {
        if (string.IsNullOrEmpty(productName))
        {
            throw new ArgumentNullException(string.Format(Resources.NullOrEmptyValueException, nameof(productName)));
        }

        ProductName = productName;
        ReleaseName = CURRENTAPIRELEASENAME;
        // This must come after the two assignments above, since the path is built from ProductName
        // and ReleaseName.
        ProductRegPath = GetProductRegPath();
    }

    public RegHelper(string productName, string releaseName)
    {
        if (string.IsNullOrEmpty(productName))
        {
            throw new ArgumentNullException(string.Format(Resources.NullOrEmptyValueException, nameof(productName)));
        }

        if (string.IsNullOrEmpty(releaseName))
        {
            throw new ArgumentNullException(string.Format(Resources.NullOrEmptyValueException, nameof(releaseName)));
        }

        ProductName = productName;
        ReleaseName = releaseName;
        // Same ordering rule as the other constructor: the path reads both names, so they must be
        // set first.
        ProductRegPath = GetProductRegPath();
    }

    #endregion Constructor

    #region Methods

    private string GetProductRegPath()
    {
        // Path.Combine joins with backslashes, e.g. "Shop" gives SOFTWARE\BELDERIX\Shop\R2025.
        return System.IO.Path.Combine("SOFTWARE", "BELDERIX", ProductName, ReleaseName);
    }

    #endregion Methods
}
