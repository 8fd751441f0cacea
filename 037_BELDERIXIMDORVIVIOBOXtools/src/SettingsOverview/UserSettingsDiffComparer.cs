/*
 * Compares two UserSettings field by field into a DiffResult tree. The root result stands for the
 * two objects and has one string child per setting, nine in all. Each child is equal when both
 * values are the same string, and the root becomes equal only when every child is.
 */
using System.Linq;
using BELDERIX.API.Core.Comparison;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    public sealed class UserSettingsDiffComparer : IDiffComparer
    {
        public DiffResult Diff<T>(IDiffContext context, T first, T second, System.Type objectType, string comparedFieldName)
        {
            // The as casts turn any argument that is not UserSettings into null; context and
            // objectType are not used.
            var diffResult = DiffInternal(first as UserSettings, second as UserSettings, comparedFieldName);
            return diffResult;
        }

        private static DiffResult DiffInternal(UserSettings first, UserSettings second, string comparedFieldName)
        {
            // The root starts as unequal and gets its real value only after all children are
            // added.
            var result = new DiffResult(first, second, typeof(UserSettings), comparedFieldName, false, false);

            // constant options
            result.AddChildResult(new DiffResult(first?.CogoPointNotReliable, second?.CogoPointNotReliable, typeof(string), 
                nameof(UserSettings.CogoPointNotReliable), (first?.CogoPointNotReliable == second?.CogoPointNotReliable), false));

            // Null-conditional reads give null for a missing side, so two null objects compare
            // equal on every field. String == compares ordinally and case-sensitively: "0.01" and
            // "0.010" differ, while two not-found texts match.
            result.AddChildResult(new DiffResult(first?.CogoPointReliable, second?.CogoPointReliable, typeof(string), 
                nameof(UserSettings.CogoPointReliable), (first?.CogoPointReliable == second?.CogoPointReliable), false));

            result.AddChildResult(new DiffResult(first?.CogoPrecision, second?.CogoPrecision, typeof(string),
                nameof(UserSettings.CogoPrecision), (first?.CogoPrecision == second?.CogoPrecision), false));

            result.AddChildResult(new DiffResult(first?.CogoReliability, second?.CogoReliability, typeof(string),
                nameof(UserSettings.CogoReliability), (first?.CogoReliability == second?.CogoReliability), false));

            result.AddChildResult(new DiffResult(first?.Precision, second?.Precision, typeof(string),
                nameof(UserSettings.Precision), (first?.Precision == second?.Precision), false));

            result.AddChildResult(new DiffResult(first?.RepoPath, second?.RepoPath, typeof(string),
                nameof(UserSettings.RepoPath), (first?.RepoPath == second?.RepoPath), false));

            result.AddChildResult(new DiffResult(first?.RightAngleCourse, second?.RightAngleCourse, typeof(string),
                nameof(UserSettings.RightAngleCourse), (first?.RightAngleCourse == second?.RightAngleCourse), false));

            result.AddChildResult(new DiffResult(first?.SplitAfterPoint, second?.SplitAfterPoint, typeof(string),
                nameof(UserSettings.SplitAfterPoint), (first?.SplitAfterPoint == second?.SplitAfterPoint), false));

            result.AddChildResult(new DiffResult(first?.SplitTolerance, second?.SplitTolerance, typeof(string),
                nameof(UserSettings.SplitTolerance), (first?.SplitTolerance == second?.SplitTolerance), false));


            // There are always nine children here, so the root is equal exactly when all nine
            // values match. A setting added to UserSettings must get its own child above to be
            // compared.
            result.AreEqual = result.ChildResults.All(childResult => childResult.AreEqual);

            return result;
        }
    }
}
