/*
 * Folder and file last chosen in the browse dialogs, so the next dialog opens there.
 */
namespace AV
{
    public static class Config
    {
        public static string LastFolderPath { get; set; }
        public static string LastFilePath { get; set; }
    }
}
