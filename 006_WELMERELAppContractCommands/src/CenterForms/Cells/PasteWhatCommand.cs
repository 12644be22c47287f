namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// Carries no data.
    /// </summary>
    public class PasteWhatCommand : LANRIVEX.Common.Bus.Command
    {

    }
}
