/*
 * Deletes files the service cleans. A file that cannot be deleted now is left for removal on the
 * next reboot, which only Windows offers, so here it is simply reported as not deleted.
 */
using System.IO;

namespace AvSrvEngine
{
    public static class FileOperation
    {
        /// <returns>true if the file is gone now, false if it is locked</returns>
        public static bool ForceDelete(string file)
        {
            File.SetAttributes(file, FileAttributes.Normal);
            try
            {
                File.Delete(file);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
