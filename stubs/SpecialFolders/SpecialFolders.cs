/*
 * Stand-in for the known-folder lookup in the namespace imported at Helper/src/ScanTask.cs:12
 * (SpecialFolders.GetPath). Desktop is the system's desktop folder (XDG on Linux); Downloads is the
 * Downloads folder in the user's home.
 */
using System;
using System.IO;

namespace SpyBotVeto
{
    public enum SpecialFolder
    {
        Downloads,
        Desktop
    }

    public static class SpecialFolders
    {
        public static string GetPath(SpecialFolder folder)
        {
            if (folder == SpecialFolder.Desktop)
                return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        }
    }
}
