/*
 * Declares what code outside the settings form can ask of it: close it, rebuild it after the
 * spreadsheet's content or sheet changes, add projects from the selection, and take positions from
 * selected cells.
 */
namespace FENSATRA.App.v2.Forms.CellSetting
{
    public interface IJianV4SettingFormCallback
    {
        void Close();

        void CellContentChange();
        
        void CellSheetChange();

        void AddProject(bool isPrimary);

        void GetCapacityPositionFromCell();
        void GetMinCheckAmountColFromCell();
        void GetCheckAmountColFromCell();
        void GetCheckRecordColFromCell();
        void GetCheckResultColFromCell();
        void GetSamplingColFromCell();
        void GetNumberTextFromCell();
    }
}
