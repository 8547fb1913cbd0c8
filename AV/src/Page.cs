/*
 * The pages BaseForm can show: the home page, the scan pages, the Manage and Tools hubs and the
 * pages each hub leads to.
 */
namespace AV
{
    public enum Page
    {
        Overview,
        Scan,
        ScanInProgress,
        ScanFinished,
        Manage,
        ManageQuarantine,
        ManageHistory,
        ManageAlwaysAllowed,
        ManageScheduleScans,
        ManageUpdates,
        Tools,
        ToolsHistory,
        ToolsStartUp
    }
}
