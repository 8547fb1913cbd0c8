/*
 * Lists the run kinds passed with ScanFile and ScanFolder requests.
 */
namespace AvSrvEngine
{
    public enum RunType
    {
        Auto,
        Manual,
        Scheduler
    }
}
