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
    }
}
