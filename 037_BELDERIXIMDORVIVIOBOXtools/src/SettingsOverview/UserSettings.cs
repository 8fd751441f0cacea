/*
 * Holds one user's settings as display strings, with one private field per setting. Every field
 * starts as the resource text for a missing setting, and every setter turns null or empty input
 * into that text through SetValue, so reads never return null. Nine properties carry a SettingsKey
 * attribute with key and theme, which GetPropertiesHavingSettingKeys discovers by reflection. The
 * Text properties format a value into a resource string for display. Copying goes field by field
 * through CopyTransferableSettings, and Compare hands both objects to UserSettingsDiffComparer.
 */
using BELDERIX.API.Core.Comparison;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    class UserSettings
    {
        /// <summary>
        /// Set only in the constructors; the copy constructor keeps the same id.
        /// </summary>
        public Guid UserId { get; }
        internal string UserName { get { return userName; } }

        private string userName;
        /// <summary>
        /// Starting from the not-found text means a setting that was never loaded shows as missing
        /// rather than as null or empty.
        /// </summary>
        private string repoPath = Resources.SettingsOverviewTreeSettingNotFound;
        private string precision = Resources.SettingsOverviewTreeSettingNotFound;
        private string splitTolerance = Resources.SettingsOverviewTreeSettingNotFound;
        private string splitAfterPoint = Resources.SettingsOverviewTreeSettingNotFound;
        private string rightAngleCourse = Resources.SettingsOverviewTreeSettingNotFound;
        private string cogoPrecision = Resources.SettingsOverviewTreeSettingNotFound;
        private string cogoReliability = Resources.SettingsOverviewTreeSettingNotFound;
        private string cogoPointReliable = Resources.SettingsOverviewTreeSettingNotFound;
        private string cogoPointNotReliable = Resources.SettingsOverviewTreeSettingNotFound;

        /// <summary>
        /// The key and theme pair is read by GetPropertiesHavingSettingKeys; properties without the
        /// attribute, such as the Text ones, are not listed there.
        /// </summary>
        [SettingsKey(Key = "REPOSITORYPATH", Theme = "DISPLAYMODEL")]
        internal string RepoPath { get { return repoPath; } set { repoPath = SetValue(value); } }

        [SettingsKey(Key = "PRECISION", Theme = "COGOOPTIONS")]
        internal string Precision { get { return precision; } set { precision = SetValue(value); } }
        /// <summary>
        /// Formats the stored value, which may be the not-found text, into a resource format
        /// string; the same holds for the other Text properties below.
        /// </summary>
        internal string PrecisionText { get { return String.Format(Resources.SettingsOverviewTreePrecisionChildNodeText, precision); } }

        [SettingsKey(Key = "SPLIT TOLERANCE", Theme = "COGOOPTIONS")]
        internal string SplitTolerance { get { return splitTolerance; } set { splitTolerance = SetValue(value); } }
        internal string SplitToleranceText { get { return String.Format(Resources.SettingsOverviewTreeSplittolreanceChildNodeText, splitTolerance); } }

        [SettingsKey(Key = "SPLIT AFTER INSERTING POINT", Theme = "COGOOPTIONS")]
        internal string SplitAfterPoint { get { return splitAfterPoint; } set { splitAfterPoint = SetValue(value); } }
        internal string SplitAfterPointText { get { return String.Format(Resources.SettingsOverviewTreeLineSplitChildNodeText, splitAfterPoint); } }

        [SettingsKey(Key = "RIGHTANGLECOURSE", Theme = "COGOOPTIONS")]
        internal string RightAngleCourse { get { return rightAngleCourse; } set { rightAngleCourse = SetValue(value); } }
        internal string RightAngleCourseText { get { return String.Format(Resources.SettingsOverviewTreeRightAngleCourseChildNodeText, rightAngleCourse); } }

        [SettingsKey(Key = "POINT INSERTION PRECISION", Theme = "COGOPOINTINSERTIONSETTINGS")]
        internal string CogoPrecision { get { return cogoPrecision; } set { cogoPrecision = SetValue(value); } }
        internal string CogoPrecisionText { get { return String.Format(Resources.SettingsOverviewTreeCOGOPrecisionChildNodeText, cogoPrecision); } }

        [SettingsKey(Key = "POINT INSERTION RELIABILITY", Theme = "COGOPOINTINSERTIONSETTINGS")]
        internal string CogoReliability { get { return cogoReliability; } set { cogoReliability = SetValue(value); } }
        internal string CogoReliabilityText { get { return String.Format(Resources.SettingsOverviewTreeCOGOReliabilityChildNodeText, cogoReliability); } }

        [SettingsKey(Key = "POINT INSERTION RELIABLE", Theme = "COGOPOINTINSERTIONSETTINGS")]
        internal string CogoPointReliable { get { return cogoPointReliable; } set { cogoPointReliable = SetValue(value); } }
        internal string CogoPointReliableText { get { return String.Format(Resources.SettingsOverviewTreeCOGOReliableChildNodeText, cogoPointReliable); } }

        [SettingsKey(Key = "POINT INSERTION NOT RELIABLE", Theme = "COGOPOINTINSERTIONSETTINGS")]
        internal string CogoPointNotReliable { get { return cogoPointNotReliable; } set { cogoPointNotReliable = SetValue(value); } }
        internal string CogoPointNotReliableText { get { return String.Format(Resources.SettingsOverviewTreeCOGONotReliableChildNodeText, cogoPointNotReliable); } }


        internal UserSettings(string userName, Guid userId)
        {
            this.userName = userName;
            UserId = userId;
        }

        /// <summary>
        /// Copies id, name and all nine setting values. A null argument throws when UserId is read,
        /// before the null check in CopyTransferableSettings is reached.
        /// </summary>
        internal UserSettings(UserSettings fromUserSettings)
        {
            UserId = fromUserSettings.UserId;
            userName = fromUserSettings.userName;
            CopyTransferableSettings(fromUserSettings, this);
        }

        /* 
         * Kopiert die Einstellungen von fromCopyUserSettings nach toUserSettings.
         * Die Methode transferiert alle Properties die das Attribut SettingsKey haben.
         * toUserSettings wird dann zurückgegeben.
         */
        private static UserSettings CopyTransferableSettings(UserSettings fromCopyUserSettings, UserSettings toUserSettings)
        {
            // With either side null nothing is copied and toUserSettings is returned as given,
            // which is null when it was null.
            if (toUserSettings == null || fromCopyUserSettings == null) return toUserSettings;

            // Fields are assigned directly, bypassing SetValue, because the source values already
            // went through it or hold the default. The list is fixed, not derived from the
            // attribute, so a new setting must be added here and in UserSettingsDiffComparer.
            toUserSettings.cogoPointNotReliable = fromCopyUserSettings.cogoPointNotReliable;
            toUserSettings.cogoPointReliable = fromCopyUserSettings.cogoPointReliable;
            toUserSettings.cogoPrecision = fromCopyUserSettings.cogoPrecision;
            toUserSettings.cogoReliability = fromCopyUserSettings.cogoReliability;
            toUserSettings.precision = fromCopyUserSettings.precision;
            toUserSettings.repoPath = fromCopyUserSettings.repoPath;
            toUserSettings.rightAngleCourse = fromCopyUserSettings.rightAngleCourse;
            toUserSettings.splitAfterPoint = fromCopyUserSettings.splitAfterPoint;
            toUserSettings.splitTolerance   = fromCopyUserSettings.splitTolerance;

            return toUserSettings;
        }

        // Setzt ein Property nur wenn der übergebene Wert nicht leer oder null ist. Ansonsten wird das Property mit "Einstellung nicht gefunden" gesetzt.
        private string SetValue(string value)
        {
            // Example: null or "" gives the not-found text, while " " or "0.01" is stored
            // unchanged, because only null and empty are replaced.
            return string.IsNullOrEmpty(value) || value.Equals(string.Empty) ? Resources.SettingsOverviewTreeSettingNotFound : value;
        }

        #region Zweck: Vergleich von zwei UserSettings
        public DiffResult Compare(UserSettings toCompareUserSettings)
        {
            // A fresh context is built for each call; the comparer used here reads only the two
            // objects and the field name, not the context or the type.
            var userSettingsContext = CreateUserSettingsContext();
            var userSettingsComparer = new UserSettingsDiffComparer();

            // The empty field name marks the root result.
            return userSettingsComparer.Diff<UserSettings>(userSettingsContext, this, toCompareUserSettings, this.GetType(), 
                string.Empty);
        }

        private static DiffContext CreateUserSettingsContext()
        {
            var diffComparerFactory = new DiffComparerFactory();
            // Registers DiffDefaultComparer for string values, which is the only type the settings
            // use.
            diffComparerFactory.AddTypeComparer(typeof(string), new DiffDefaultComparer());

            return new DiffContext
            {
                DiffComparerFactory = diffComparerFactory,
            };
        }
        #endregion

        #region statische Methoden

        public static IEnumerable<UserSettingsProperty> GetPropertiesHavingSettingKeys()
        {
            // NonPublic is needed because the setting properties are internal. GetProperties does
            // not guarantee an order, so callers should not rely on the sequence order.
            foreach (var property in typeof(UserSettings).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty))
            {
                // Only the first SettingsKey attribute of a property is used.
                SettingsKeyAttribute attribute = property.GetCustomAttributes<SettingsKeyAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    // The first SettingsKey argument is left null; only key and theme come from
                    // the attribute.
                    yield return new UserSettingsProperty(property, new SettingsKey(null, attribute.Key, attribute.Theme));
                }
            }
        }

        /// <summary>
        /// Copies the nine values into toUserSettings and returns it; the target's id and name stay
        /// as they were.
        /// </summary>
        public static UserSettings TransferSettings(UserSettings fromUserSettings, UserSettings toUserSettings)
        {
            return CopyTransferableSettings(fromUserSettings, toUserSettings);
        }
        #endregion

        public static bool IsEmptyOrSettingNotFoundValue(string valueToCheck)
        {
            // Uses EndsWith, so both the plain not-found text and any longer string ending with it
            // count as missing.
            return string.IsNullOrEmpty(valueToCheck) || valueToCheck.EndsWith(Resources.SettingsOverviewTreeSettingNotFound);
        }
    }
}
