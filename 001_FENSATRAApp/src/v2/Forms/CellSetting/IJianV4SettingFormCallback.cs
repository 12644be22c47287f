namespace FENSATRA.App.v2.Forms.CellSetting
{
    /// <summary>
    /// Lets other code close the settings form through this interface.
    /// </summary>
    public interface IJianV4SettingFormCallback
    {
        void Close();
    }
}
