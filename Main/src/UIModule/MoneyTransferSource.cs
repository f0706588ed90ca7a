namespace Main.UIModule
{
    /// <summary>
    /// Where money handed to MoneyTransfer comes from; each animated one has its Transfer{name}Routine.
    /// </summary>
    public enum MoneyTransferSource
    {
        Game,
        QualityCheckStep,
        UpgradesPhase,
        ClaimButtonFromAutomaticFlow,
        ClaimButtonFromCommitRVFlow,
        ClaimButtonFromSkipRVFlow,
    }
}
