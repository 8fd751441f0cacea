/*
 * Finds the transfer features flagged as conflicted and, when a GUI is requested, has the user
 * resolve them in a modal ConflictManagerWindow before the transfer goes on. FeatureComparer fills
 * in comparison details first, and then the window edits the same feature objects. If the user
 * does not accept the dialog, an OperationCanceledException is thrown. After acceptance, features
 * left at Ignore keep their conflict flag and all others are cleared; without a GUI the flags stay
 * untouched.
 */
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using BELDERIX.IM.Data.Transfer.Sync.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Data.Transfer.Sync.Transfer
{
    internal class ConflictManager
    {
        private readonly Logger logger;

        internal ConflictManager(Logger transferLogger)
        {
            logger = transferLogger;
        }

        internal void HandleConflicts(List<TransferFeature> transferFeatures, bool withGUI)
        {
            List<TransferFeature> conflictedFeatures =
                transferFeatures.Where(feature => feature.IsConflicted).ToList();

            // With no conflicted features, no comparison or window runs.
            if (conflictedFeatures.Count < 1)
            {
                return;
            }

            if (withGUI)
            {
                if (!ShowDialog(conflictedFeatures))
                {
                    throw new OperationCanceledException();
                }

                // Removing Ignore entries from this local list only, before clearing flags, keeps
                // ignored features marked as conflicted in the caller's list.
                conflictedFeatures.RemoveAll(item => item.TransferObjectAction == TransferObjectAction.Ignore);
                conflictedFeatures.ForEach(item => item.IsConflicted = false);
            }
        }

        private bool ShowDialog(List<TransferFeature> conflictedFeatures)
        {
            FeatureComparer featureComparer = new(logger);

            featureComparer.CompareDetails(conflictedFeatures);

            ConflictManagerWindow conflictManager = new();

            conflictManager.InitWindow(conflictedFeatures);

            bool? res = conflictManager.ShowDialog();

            // Only an explicit false counts as cancellation, so both true and null let
            // HandleConflicts continue.
            return !(res == false);
        }
    }
}
