/*
 * Copies domain entries from one connection into another, matching domains by name, and reports
 * progress while doing so. For each source domain that has a same-named domain in the target, the
 * target's entries are cleared and rebuilt from the source entries. The target domain is then
 * inserted or updated depending on its ID. Source domains with no same-named target are skipped.
 */
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Properties;
using BELDERIX.IM.Data.Transfer.Core.UI;

namespace BELDERIX.IM.Data.Transfer.Core.Transfer;

public static class DomainController
{
    /// <summary>
    ///     Transferiert das Domänen-Objekt von Master- nach Slave-Datamodel
    /// </summary>
    /// <param name="from">Master-Datamodel</param>
    /// <param name="to">Slave-Datamodel</param>
    public static void TransferDomains(TBConnection from, TBConnection to, Logger logger, IProgressData progressData, TransferType transferType)
    {
        // Null connections end the method silently, before any progress or log output is touched.
        if (from == null || to == null)
        {
            return;
        }

        ProgressCalculator progress = new(transferType);

        progressData.TaskName = Resources.Progress_TransferDomainsMasterToSlave;
        progressData.TaskStepName = string.Empty;
        progressData.ResetCounters();
        // Both the feature counter maximum and the step count equal the source domain count. For
        // example, 5 domains in a non-Sync run give 2 points each, moving the bar from 0 to 10.
        progressData.MaxFeatureCounter = from.Domains.Count();
        progress.DomainSteps = from.Domains.Count();
        progressData.Value = progress.DomainStart;
        
        logger.WriteInfo(Resources.DomainController_TransferDomainSettings);

        foreach (Domain fromDomain in from.Domains)
        {
            progressData.Value = progress.GetNextDomainStep();
            progressData.FeatureCounterSetStep();

            Domain targetDomain = GetTargetDomain(fromDomain, to);

            if (targetDomain != null)
            {
                // Clearing first makes the target an exact copy of the source, so entries that
                // exist only in the target are dropped.
                targetDomain.Entries.Clear();

                foreach (DomainEntry entry in fromDomain.Entries.OfType<DomainEntry>())
                {
                    // Each entry is rebuilt with the target domain as owner and keeps the source
                    // ID, value, commentary, active flag, creation date, designer, priority and
                    // short value.
                    DomainEntry domainEntry = new(targetDomain, entry.ID, entry.Value, entry.Commentary,
                        entry.Active)
                    {
                        DateOfCreation = entry.DateOfCreation,
                        Designer = entry.Designer,
                        Priority = entry.Priority,
                        ShortValue = entry.ShortValue
                    };

                    domainEntry.Update();
                    targetDomain.Entries.Add(domainEntry);
                }

                // An ID below 1 is treated as not yet stored, so the domain is inserted; otherwise
                // it is updated.
                if (targetDomain.ID < 1)
                {
                    to.Domains.Insert(targetDomain);
                }
                else
                {
                    to.Domains.Update(targetDomain);
                }
            }
        }
    }

    /// <summary>
    /// Looks up the domain by name only and returns null when the target has no domain of that
    /// name.
    /// </summary>
    private static Domain GetTargetDomain(Domain fromDomain, TBConnection to)
    {
        string domainName = fromDomain.Name;
        string domainCaption = fromDomain.Caption; 

        if (to.Domains.Contains(domainName))
        {
            return to.Domains[domainName];
        }

        return null;
    }

    /// <summary>
    /// Same name lookup, but when the domain is absent it builds a new Domain from the source name
    /// and caption; the new object is only constructed, not added to to.Domains.
    /// </summary>
    private static Domain GetOrCreateTargetDomain(Domain fromDomain, TBConnection to)
    {
        string domainName = fromDomain.Name;
        string domainCaption = fromDomain.Caption;

        if (to.Domains.Contains(domainName))
        {
            return to.Domains[domainName];
        }

        return new Domain(to, domainName, domainCaption);
    }
}
