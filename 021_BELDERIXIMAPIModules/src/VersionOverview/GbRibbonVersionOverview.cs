/*
 * Builds an AutoCAD ribbon panel with a version-information button and, when a Belderix ID is
 * stored, a split button holding user details, license information and logout. The
 * GBRIBBON_VERSIONOVERVIEW command asks for a target tab and copies that tab's id, name and title
 * into the base-class properties. It then registers default events and creates the panel if it
 * does not already exist. The panel items are assembled in the CreateRibbonPanelSource override.
 * Each button's command string matches one of the CommandMethod handlers in this class, and
 * CropUsername shortens the name shown on the user button.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Map.IM.Forms;
using Autodesk.Windows;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.API.Core;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.AC.API.AcApplication;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.API.Modules.Properties;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.API.Authentication;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;

namespace BELDERIX.IM.API.Modules.VersionOverview
{
    public class GbRibbonVersionOverview : RibbonPanelBasis
    {
        /// <summary>
        /// Leaves the tab properties unset and sets no RibbonPanelPosition, so the
        /// GBRIBBON_VERSIONOVERVIEW handler must fill in the tab before the panel is created.
        /// </summary>
        [Obsolete("Do not use this constructor. This Constructor is required for call by AutoCAD command.")]
        public GbRibbonVersionOverview()
        {
            RibbonPanelId = "PANEL_ID_VERSIONOVERVIEW";
            RibbonPanelName = Resources.VersionOverviewRibbonPanelSupportName;
            RibbonPanelTitle = Resources.VersionOverviewRibbonPanelSupportTitle;
            ThemeSupport = true;
        }

        /// <summary>
        /// For callers that already know the target tab; the panel is given position 99.
        /// </summary>
        public GbRibbonVersionOverview(string ribbonTabId, string ribbonTabName, string ribbonTabTitle)
        {
            RibbonTabId = ribbonTabId;
            RibbonTabName = ribbonTabName;
            RibbonTabTitle = ribbonTabTitle;

            RibbonPanelId = "PANEL_ID_VERSIONOVERVIEW";
            RibbonPanelPosition = 99;
            RibbonPanelName = Resources.VersionOverviewRibbonPanelSupportName;
            RibbonPanelTitle = Resources.VersionOverviewRibbonPanelSupportTitle;

            ThemeSupport = true;
        }

        [CommandMethod("GBRIBBON_VERSIONOVERVIEW")]
        public void GbRibbon_VersionOverview()
        {
            // Item1 is false when no tab was chosen, and the command then stops without changing
            // anything; Item2 is the chosen tab id, used as the key into
            // ModulesConstants.RIBBON_TABS.
            var ribbonTabSelection = RibbonHelper.AskForRibbonTab();
            if (!ribbonTabSelection.Item1) return;
            // The entry's Item1 supplies the tab name and its Item2 the tab title.
            var ribbonTabInfo = ModulesConstants.RIBBON_TABS[ribbonTabSelection.Item2];
            RibbonTabId = ribbonTabSelection.Item2;
            RibbonTabName = ribbonTabInfo.Item1;
            RibbonTabTitle = ribbonTabInfo.Item2;

            // The tab properties above are assigned first because the panel creation that follows
            // relies on them to know which tab it targets.
            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting();
        }

        /// <summary>
        /// The user split button is only built when a Belderix ID is present at the moment the
        /// panel source is created. Signing in or out afterwards does not change an already built
        /// panel.
        /// </summary>
        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            var authenticationHelper = new AuthenticationController();
            BelderixId? belderixId = authenticationHelper.GetBelderixId();

            var ribbonPanelSource = CreateEmptyRibbonPanelSource();

            // The command string "GB_VERSION_INFO" links this button to GbOpenVersionInfo below;
            // the same pattern ties GB_USER_INFO, GB_LICENSE_INFO and GB_LOGOUTANDCLOSE to their
            // handlers.
            var infoVersionButton = CreateRibbonButton(Resources.VersionOverviewRibbonButtonText, "GB_VERSION_INFO",
                Resources.VersionOverviewRibbonButtonTitle,
                Resources.VersionOverviewRibbonButtonContent, Resources.VersionOverviewRibbonButtonExpandedContent, null,
                ImageFactory.GetImage(ImageNames.SETTING, ImageSizes.SIZE32x32, IsDarkTheme()), RibbonItemSize.Large);
            infoVersionButton.Orientation = Orientation.Vertical;
            ribbonPanelSource.Items.Add(infoVersionButton);

            if (belderixId is not null)
            {
                // Only the button text uses the cropped name, while the title, content and
                // expanded content insert the full name through String.Format.
                var userButton = CreateRibbonButton(CropUsername(belderixId.Name), "GB_USER_INFO", Resources.BelderixIdDetailsRibbonButtonTitle,
                String.Format(Resources.BelderixIdDetailsRibbonButtonContent, belderixId.Name),
                String.Format(Resources.BelderixIdDetailsRibbonButtonExpandedContent, belderixId.Name), null, null, RibbonItemSize.Standard);
                // No images are passed to CreateRibbonButton, so the large image is assigned
                // afterwards, converted with GetBitMapImage; the same is done for the license and
                // logout buttons.
                userButton.LargeImage = GetBitMapImage(ImageFactory.GetImage(ImageNames.BELDERIX, ImageSizes.SIZE32x32, IsDarkTheme()));

                var licenseInfoButton = CreateRibbonButton(Resources.BelderixIdLicensesRibbonButtonText, "GB_LICENSE_INFO", Resources.BelderixIdLicensesRibbonButtonTitle,
                string.Format(Resources.BelderixIdLicensesRibbonButtonContent, belderixId.Name),
                string.Format(Resources.BelderixIdLicensesRibbonButtonExtendedContent, belderixId.Name), null, null, RibbonItemSize.Standard);
                licenseInfoButton.LargeImage = GetBitMapImage(ImageFactory.GetImage(ImageNames.BELDERIX, ImageSizes.SIZE32x32, IsDarkTheme()));

                var logoutButton = CreateRibbonButton(Resources.BelderixIdLogoutRibbonButtonText, "GB_LOGOUTANDCLOSE", Resources.BelderixIdLogoutRibbonButtonTitle,
               string.Format(Resources.BelderixIdLogoutRibbonButtonContent, belderixId.Name),
               string.Format(Resources.BelderixIdLogoutRibbonButtonExpandedContent, belderixId.Name), null, null, RibbonItemSize.Standard);
                logoutButton.LargeImage = GetBitMapImage(ImageFactory.GetImage(ImageNames.BELDERIX, ImageSizes.SIZE32x32, IsDarkTheme()));

                // The split button is large and shows text, and its list entries keep the order
                // user, licenses, logout.
                var userSplitButton = CreateRibbonSplitButton();
                userSplitButton.Size = RibbonItemSize.Large;
                userSplitButton.ShowText = true;
                userSplitButton.ListImageSize = RibbonImageSize.Standard;

                userSplitButton.Items.Add(userButton);
                userSplitButton.Items.Add(licenseInfoButton);
                userSplitButton.Items.Add(logoutButton);

                ribbonPanelSource.Items.Add(userSplitButton);
            }
            return ribbonPanelSource;
        }

        [CommandMethod("GB_VERSION_INFO")]
        public void GbOpenVersionInfo()
        {
            var dialog = new VersionOverview();
            dialog.ShowDialog();
        }

        [CommandMethod("GB_USER_INFO")]
        public void GbOpenUserInfo()
        {
            AuthenticationHelper.OpenUserInfo();
        }

        /// <summary>
        /// CommandFlags.Session runs the command in the application context rather than a single
        /// document's, which AutoCAD requires for closing documents.
        /// </summary>
        [CommandMethod("GB_LOGOUTANDCLOSE", CommandFlags.Session)]
        public void GbLogoutAndClose()
        {
            // The Belderix ID is removed before the documents are closed, so the logout stands
            // even if saving or quitting does not complete.
            new AuthenticationController().RemoveBelderixId();
            AcApplicationHelper.CloseAndSaveAllDocuments();
            AcApplicationHelper.Quit();
        }

        [CommandMethod("GB_LICENSE_INFO")]
        public void GbOpenLicenseInfo()
        {
            // OpenLicenseApp reports through its return value whether the license application
            // could be opened; false leads to the warning below.
            var licenseAppOpened = AuthenticationHelper.OpenLicenseApp();
            if (!licenseAppOpened)
            {
                // With no active application, the null-conditional call skips the warning
                // entirely.
                Application.Active?.MessageBox(Resources.VersionOverviewLicenseAppNotFoundText, Resources.VersionOverviewLicenseAppNotFoundTitle,
                WinForms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Names of 20 characters or fewer are returned unchanged. A 25-character name without '@'
        /// becomes its first 20 characters plus "...". A 30-character name with '@' at index 8
        /// becomes its first 8 characters plus "...". An '@' at index 0 leaves just "...".
        /// </summary>
        private string CropUsername(string username)
        {
            if (username.Length <= 20)
            {
                return username;
            }

            var atIndex = username.IndexOf('@');
            // An '@' at index 20 or later is ignored and the cut is made at 20, so the result
            // never exceeds 23 characters.
            if (atIndex is -1 or > 19)
            {
                return username.Substring(0, 20) + "...";
            }

            return username.Substring(0, atIndex) + "...";
        }
    }
}
