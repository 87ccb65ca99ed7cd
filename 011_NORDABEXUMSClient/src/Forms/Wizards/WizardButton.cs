namespace NORDABEX.UMS.Client.Forms.Wizards
{
    public enum WizardButton
    {
        Back = 1,
        Next = 2,
        Cancel = 3,
        Finish = 4,
        DisabledNext = 5,
        /// <summary>
        /// Values skip 6 and 7; persisted or compared values depend on these exact numbers.
        /// </summary>
        DisabledFinish = 8,
        // A bit of its own for the title band, which SetWizardButtons leaves alone.
        Banner = 16,
        // The buttons above under the names the account wizard pages use.
        BtnBack = Back,
        BtnNext = Next,
        BtnFinish = Finish,
    }
}
