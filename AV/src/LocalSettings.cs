/*
 * Program-update check for the Updates page. The online configuration (read anew from the
 * backoffice, or from its saved copy when offline) says whether a newer program must be installed
 * (its ForceUpdate flag); BaseForm.UpdateApp takes that answer.
 */
using Helper;

namespace AV
{
    public static class LocalSettings
    {
        public static bool UpdateAvailable()
        {
            new Bo.Backoffice(null, true);
            return Global.ForceUpdate;
        }
    }
}
