using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using log4net;
using TreeNode = System.Windows.Forms.TreeNode;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    /// <summary>
    /// Reads the stored settings of every user of the system database (TB_SETTINGS: USER_ID,
    /// ITEMTHEMA, ITEMKEY, ITEMVALUE) and of the standard user (USER_ID "ALL", the settings every
    /// user starts from), builds the overview trees and lists, and writes the standard settings to
    /// the users chosen for a transfer.
    /// </summary>
    internal sealed class UserSettingsOverviewController
    {
        private const string SettingsTable = "TB_SETTINGS";

        private const string StandardUserId = "ALL";

        private readonly SysConnection connection;

        private readonly ILog logger;

        private List<UserSettings> allUserSettings = new List<UserSettings>();

        private UserSettings standardUserSettings;

        /// <summary>
        /// The page refreshes itself after a transfer; the action is the page's refresh.
        /// </summary>
        internal UserSettingsOverviewController(SysConnection connection, ILog logger, Action refresh)
        {
            this.connection = connection;
            this.logger = logger;
        }

        /// <summary>
        /// Reads the users and their settings; a setting without a row keeps the "not found" text.
        /// Without stored standard settings the standard user stays null.
        /// </summary>
        internal void Initialize()
        {
            Dictionary<string, string> values = ReadSettings();
            allUserSettings = connection.Users
                .Select(user => ReadUserSettings(new UserSettings(user.Name, user.ID), user.ID.ToString(), values))
                .OrderBy(settings => settings.UserName)
                .ToList();

            standardUserSettings = values.Keys.Any(key => key.StartsWith(StandardUserId + "|"))
                ? ReadUserSettings(new UserSettings(Resources.SetOverviewControllerStandardUserName, Guid.Empty), StandardUserId, values)
                : null;
        }

        internal IEnumerable<UserSettings> GetUserSettings() => allUserSettings;

        internal UserSettings GetStandardUserSettings() => standardUserSettings;

        internal IEnumerable<UserSettings> GetNonStandardUserSettings() => allUserSettings;

        /// <summary>
        /// One node per user of the context's range, its settings below: the overview shows the
        /// repository path under "Others" and the construction options under their root, the
        /// repository and construction tabs only theirs, the transfer tab all of them. A user
        /// node's Tag is the context of its user, a setting node's Tag its user node.
        /// </summary>
        internal List<TreeNode> GetTreeNodes(SettingsOverviewType settingsOverviewType, IUserSettingsTreeNodeContext treeNodeContext)
        {
            var nodes = new List<TreeNode>();
            foreach (UserSettings userSettings in treeNodeContext.UserSettingsRange)
            {
                TreeNode userNode = GetTreeNode(userSettings.UserName, IconNames.PERSON);
                userNode.Tag = treeNodeContext.Copy(null, userSettings);
                switch (settingsOverviewType)
                {
                    case SettingsOverviewType.Total:
                        TreeNode displayNode = GetTreeNode(Resources.SettingsOverviewTreeRootNodeTextDisplay, IconNames.File);
                        displayNode.Nodes.AddRange(GetSettingNodes(RepositorySettings(userSettings), userNode));
                        TreeNode constructionNode = GetTreeNode(Resources.SettingsOverviewTreeRootNodeTextConstructions, IconNames.File);
                        constructionNode.Nodes.AddRange(GetSettingNodes(CogoSettings(userSettings), userNode));
                        userNode.Nodes.Add(displayNode);
                        userNode.Nodes.Add(constructionNode);
                        break;
                    case SettingsOverviewType.Repository:
                        userNode.Nodes.AddRange(GetSettingNodes(RepositorySettings(userSettings), userNode));
                        break;
                    case SettingsOverviewType.Construction:
                        userNode.Nodes.AddRange(GetSettingNodes(CogoSettings(userSettings), userNode));
                        break;
                    case SettingsOverviewType.User:
                        userNode.Nodes.AddRange(GetSettingNodes(RepositorySettings(userSettings).Concat(CogoSettings(userSettings)), userNode));
                        break;
                }
                nodes.Add(userNode);
            }
            return nodes;
        }

        /// <summary>
        /// Pairs of (user name, repository path), one per user.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetRepositoryList()
        {
            return allUserSettings.Select(settings => new KeyValuePair<string, string>(settings.UserName, settings.RepoPath)).ToList();
        }

        /// <summary>
        /// Pairs of ("user: option", value), the construction options of each user.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetCogoSettingsList()
        {
            var list = new List<KeyValuePair<string, string>>();
            foreach (UserSettings settings in allUserSettings)
            {
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoPrecision, settings.Precision));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoSplitTolerance, settings.SplitTolerance));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoSplitAfterPoint, settings.SplitAfterPoint));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoRightAngleCourse, settings.RightAngleCourse));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoCogoPrecision, settings.CogoPrecision));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoCogoReliability, settings.CogoReliability));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoCogoPointReliable, settings.CogoPointReliable));
                list.Add(CogoEntry(settings, Resources.SettingsOverviewCogoCogoPointNotReliable, settings.CogoPointNotReliable));
            }
            return list;
        }

        /// <summary>
        /// Gives each user the standard settings and stores them: a standard setting that is not
        /// stored is removed from the user too. The settings are read again afterwards.
        /// </summary>
        internal void TransferSettings(List<UserSettings> toUserSettings)
        {
            if (standardUserSettings == null) return;

            foreach (UserSettings userSettings in toUserSettings)
            {
                UserSettings.TransferSettings(standardUserSettings, userSettings);
                foreach (UserSettingsProperty property in UserSettings.GetPropertiesHavingSettingKeys())
                {
                    var value = (string)property.PropertyInfo.GetValue(userSettings);
                    WriteSetting(new SettingsKey(userSettings.UserId.ToString(), property.SettingsKey.Key, property.SettingsKey.Theme), value);
                }
                logger?.Info($"Settings of {standardUserSettings.UserName} transferred to {userSettings.UserName}");
            }
            Initialize();
        }

        private static KeyValuePair<string, string> CogoEntry(UserSettings settings, string description, string value)
        {
            return new KeyValuePair<string, string>($"{settings.UserName}: {description}", value);
        }

        private static IEnumerable<KeyValuePair<string, string>> RepositorySettings(UserSettings settings)
        {
            yield return new KeyValuePair<string, string>(nameof(UserSettings.RepoPath), settings.RepoPath);
        }

        private static IEnumerable<KeyValuePair<string, string>> CogoSettings(UserSettings settings)
        {
            yield return new KeyValuePair<string, string>(nameof(UserSettings.Precision), settings.PrecisionText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.SplitTolerance), settings.SplitToleranceText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.SplitAfterPoint), settings.SplitAfterPointText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.RightAngleCourse), settings.RightAngleCourseText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.CogoPrecision), settings.CogoPrecisionText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.CogoReliability), settings.CogoReliabilityText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.CogoPointReliable), settings.CogoPointReliableText);
            yield return new KeyValuePair<string, string>(nameof(UserSettings.CogoPointNotReliable), settings.CogoPointNotReliableText);
        }

        /// <summary>
        /// One node per (property name, text); a setting that is not stored gets the warning icon.
        /// </summary>
        private static TreeNode[] GetSettingNodes(IEnumerable<KeyValuePair<string, string>> settings, TreeNode userNode)
        {
            return settings.Select(setting =>
            {
                TreeNode node = GetTreeNode(setting.Value, UserSettings.IsEmptyOrSettingNotFoundValue(setting.Value) ? IconNames.WARNING : IconNames.check);
                node.Tag = userNode;
                return node;
            }).ToArray();
        }

        private static TreeNode GetTreeNode(string text, IconNames icon)
        {
            var node = new TreeNode(text);
            node.ImageIndex = ImageListProvider.GetImageIndex(icon);
            node.SelectedImageIndex = node.ImageIndex;
            node.Expand();
            return node;
        }

        private UserSettings ReadUserSettings(UserSettings userSettings, string userId, Dictionary<string, string> values)
        {
            foreach (UserSettingsProperty property in UserSettings.GetPropertiesHavingSettingKeys())
            {
                property.SettingsKey.UserId = userId;
                values.TryGetValue(Key(property.SettingsKey), out string value);
                property.PropertyInfo.SetValue(userSettings, value);
            }
            return userSettings;
        }

        /// <summary>
        /// The stored settings by user, theme and key; none when the table is missing.
        /// </summary>
        private Dictionary<string, string> ReadSettings()
        {
            var values = new Dictionary<string, string>();
            if (!connection.ExistsTable(SettingsTable)) return values;

            using (Command command = connection.CreateCommand())
            {
                command.CommandText = "SELECT USER_ID, ITEMTHEMA, ITEMKEY, ITEMVALUE FROM TB_SETTINGS";
                using (DataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values[Key(new SettingsKey(reader.GetString(0), reader.GetString(2), reader.GetString(1)))] = reader.GetString(3);
                    }
                }
            }
            return values;
        }

        private static string Key(SettingsKey settingsKey)
        {
            return $"{settingsKey.FormattedUserId()}|{settingsKey.Theme?.ToUpper()}|{settingsKey.Key}";
        }

        /// <summary>
        /// Stores the value under the user's key (replacing the row the user has); a "not found"
        /// value only removes the row.
        /// </summary>
        private void WriteSetting(SettingsKey settingsKey, string value)
        {
            using (Command command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM TB_SETTINGS WHERE LOWER(USER_ID) = :userid AND UPPER(ITEMTHEMA) = :thema AND ITEMKEY = :itemkey";
                command.Parameters.Add("userid", DbDataType.VarChar, settingsKey.FormattedUserId(), ParameterDirection.Input);
                command.Parameters.Add("thema", DbDataType.VarChar, settingsKey.Theme.ToUpper(), ParameterDirection.Input);
                command.Parameters.Add("itemkey", DbDataType.VarChar, settingsKey.Key, ParameterDirection.Input);
                command.ExecuteNonQuery();
                if (UserSettings.IsEmptyOrSettingNotFoundValue(value)) return;

                command.CommandText = "INSERT INTO TB_SETTINGS (USER_ID, ITEMTHEMA, ITEMKEY, ITEMVALUE) VALUES (:userid, :thema, :itemkey, :itemvalue)";
                command.Parameters.Add("itemvalue", DbDataType.VarChar, value, ParameterDirection.Input);
                command.ExecuteNonQuery();
            }
        }
    }
}
