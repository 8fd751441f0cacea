/*
 * Maps counts of work units in each transfer phase onto a 0–100 progress bar. Each phase (domains,
 * transfer, merge and two relation passes) has a share and a start point that depend on
 * TransferType. Setting a Steps property divides that share into equal step sizes. Each GetNext
 * call adds one step, caps the total at the share and returns the start plus the rounded total. A
 * Steps property must be set before its GetNext method is used; otherwise the step size stays 0
 * and the value never moves.
 */
using System;
using BELDERIX.IM.Data.Transfer.Core.Enums;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

public sealed class ProgressCalculator
{
    private const int maxProgress = 100;
    private const int domainProgress = 10;
    private const int transferProgress = 70;
    private const int transferProgressSync = 50;
    private const int mergeProgress = 80;
    private const int mergeProgressSync = 20;
    private const int relationsProgress = 20;

    private TransferType transferType;
    private double domainCurrentValue;
    private double transferCurrentValue;
    private double mergeCurrentValue;
    private double relationsTransferCurrentValue;
    private double relationsMergeCurrentValue;
    private double domainStep;
    private double transferStep;
    private double mergeStep;
    private double relationsStep;
    private int domainSteps = 1;
    private int transferSteps = 1;
    private int mergeSteps = 1;
    private int relationsSteps = 1;

    private int DomainProgress => domainProgress;

    private int TransferProgress
    {
        get
        {
            if (transferType == TransferType.Sync)
                return transferProgressSync;
            return transferProgress;
        }
    }

    private int MergeProgress
    {
        get
        {
            if (transferType == TransferType.Sync)
                return mergeProgressSync;
            return mergeProgress;
        }
    }

    /// <summary>
    /// Sync and Import give the relation passes a share of 10, reusing the domain share constant;
    /// other types get 20.
    /// </summary>
    private int RelationsProgress
    {
        get
        {
            if (transferType == TransferType.Sync || transferType == TransferType.Import)
                return domainProgress;
            return relationsProgress;
        }
    }

    public static int MaxProgress => maxProgress;

    /// <summary>
    /// In Sync, domains fill 30–40, transfer fills 40–90 and relations by changed FIDs fill 90–100.
    /// Otherwise, domains fill 0–10 and transfer fills 10–80.
    /// </summary>
    public int DomainStart
    {
        get
        {
            if (transferType == TransferType.Sync)
                return 30;
            return 0;
        }
    }

    public int TransferStart
    {
        get
        {
            if (transferType == TransferType.Sync)
                return 40;
            return domainProgress;
        }
    }

    /// <summary>
    /// Merge always starts at 0, spanning 80 points, or 20 in Sync.
    /// </summary>
    public int MergeStart => 0;

    public int UpdateRelationsByChangedFidsStart
    {
        get
        {
            if (transferType == TransferType.Sync)
                return 90;
            return mergeProgress;
        }
    }

    /// <summary>
    /// In both branches relations by OID begin where merge ends: at 20 in Sync and at 80 otherwise.
    /// </summary>
    public int UpdateRelationsByOidStart
    {
        get
        {
            if (transferType == TransferType.Sync)
                return MergeProgress;
            return mergeProgress;
        }
    }

    public int DomainSteps
    {
        private get => domainSteps;
        set
        {
            domainSteps = value;
            // For example, 3 domain steps give a step of 3.333… points.
            domainStep = (double)DomainProgress / domainSteps;
        }
    }

    public int TransferSteps
    {
        private get => transferSteps;
        set
        {
            transferSteps = value;
            transferStep = (double)TransferProgress / transferSteps;
        }
    }

    public int MergeSteps
    {
        private get => mergeSteps;
        set
        {
            mergeSteps = value;
            mergeStep = (double)MergeProgress / mergeSteps;
        }
    }

    public int RelationsSteps
    {
        private get => relationsSteps;
        set
        {
            relationsSteps = value;
            relationsStep = (double)RelationsProgress / relationsSteps;
        }
    }

    public ProgressCalculator(TransferType transferType)
    {
        this.transferType = transferType;
    }

    public int GetNextDomainStep()
    {
        domainCurrentValue += domainStep;

        // The cap absorbs floating-point drift, so the total never passes the phase share.
        if (domainCurrentValue > DomainProgress)
            domainCurrentValue = DomainProgress;

        // Convert.ToInt32 rounds to the nearest integer. With 3 steps, the totals 3.33, 6.67 and
        // 10 yield 3, 7 and 10.
        return DomainStart + Convert.ToInt32(domainCurrentValue);
    }

    public int GetNextTransferStep()
    {
        transferCurrentValue += transferStep;

        if (transferCurrentValue > TransferProgress)
            transferCurrentValue = TransferProgress;

        return TransferStart + Convert.ToInt32(transferCurrentValue);
    }

    public int GetNextMergeStep()
    {
        mergeCurrentValue += mergeStep;

        if (mergeCurrentValue > MergeProgress)
            mergeCurrentValue = MergeProgress;

        return MergeStart + Convert.ToInt32(mergeCurrentValue);
    }

    public int GetNextRelationsMergeStep()
    {
        // Both relation passes use relationsStep but keep separate running totals.
        relationsMergeCurrentValue += relationsStep;

        if (relationsMergeCurrentValue > RelationsProgress)
            relationsMergeCurrentValue = RelationsProgress;

        return UpdateRelationsByOidStart + Convert.ToInt32(relationsMergeCurrentValue);
    }

    public int GetNextRelationsTransferStep()
    {
        relationsTransferCurrentValue += relationsStep;

        if (relationsTransferCurrentValue > RelationsProgress)
            relationsTransferCurrentValue = RelationsProgress;

        return UpdateRelationsByChangedFidsStart + Convert.ToInt32(relationsTransferCurrentValue);
    }
}
