/*
 * How long quarantined items are kept (Global.Settings.DaysToKeepQuarantinedItems, 0 = never
 * deleted).
 */
namespace AV
{
    public class popQuarantineOptions : popKeepDays
    {
        public popQuarantineOptions()
            : base(Translation.Strings.Quarantine, Helper.Global.Settings.DaysToKeepQuarantinedItems,
                   days => Helper.Global.Settings.DaysToKeepQuarantinedItems = days)
        {
        }
    }
}
