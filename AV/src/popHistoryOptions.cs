/*
 * How long scan reports stay in the history (Global.Settings.DaysToKeepHistoryItems, 0 = never
 * deleted).
 */
namespace AV
{
    public class popHistoryOptions : popKeepDays
    {
        public popHistoryOptions()
            : base(Translation.Strings.Manage_lbHistory, Helper.Global.Settings.DaysToKeepHistoryItems,
                   days => Helper.Global.Settings.DaysToKeepHistoryItems = days)
        {
        }
    }
}
