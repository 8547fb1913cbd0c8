/*
 * Helpers of the scanners: the recursive directory walk behind ScanDirectory and the copy of the
 * engine folder that ReloadEngine loads from, so the update tool can overwrite the originals.
 */
using System;
using System.IO;

namespace SavapiNET
{
    /// <summary>
    /// Walks a directory tree with System.IO, handing each file to onFile and each per-directory
    /// failure to onError. Symbolic links and other reparse points are not followed.
    /// </summary>
    public class FileSystemEnumerator
    {
        private volatile bool abort;

        public void Enumerate(string directory, Action<string> onFile, Action<Exception> onError, string searchPattern)
        {
            abort = false;
            Walk(directory, onFile, onError, string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern);
        }

        public void AbortEnumerating()
        {
            abort = true;
        }

        private void Walk(string directory, Action<string> onFile, Action<Exception> onError, string searchPattern)
        {
            string[] files, directories;
            try
            {
                files = Directory.GetFiles(directory, searchPattern);
                directories = Directory.GetDirectories(directory);
            }
            catch (Exception exception)
            {
                onError(exception);
                return;
            }

            foreach (var file in files)
            {
                if (abort) return;
                onFile(file);
            }

            foreach (var subDirectory in directories)
            {
                if (abort) return;
                try
                {
                    if ((File.GetAttributes(subDirectory) & FileAttributes.ReparsePoint) != 0) continue;
                }
                catch (Exception exception)
                {
                    onError(exception);
                    continue;
                }
                Walk(subDirectory, onFile, onError, searchPattern);
            }
        }
    }

    /// <summary>
    /// Copies the files of the engine folder into a fresh sibling folder (MovedDirectory) for the
    /// engine to reload from. Dispose deletes the copy the previous reload made.
    /// </summary>
    public class EngineReloadHelper : IDisposable
    {
        private static string previousDirectory;
        private readonly string engineDirectory;

        public string MovedDirectory { get; private set; }

        public EngineReloadHelper(string engineDirectory)
        {
            // Mono's directory enumeration does not map backslashes, so they become separators here.
            this.engineDirectory = engineDirectory.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void MoveEngineFiles()
        {
            MovedDirectory = engineDirectory.TrimEnd('\\', '/') + "_reload" + DateTime.Now.Ticks;
            Directory.CreateDirectory(MovedDirectory);
            foreach (var file in Directory.GetFiles(engineDirectory))
                File.Copy(file, Path.Combine(MovedDirectory, Path.GetFileName(file)), true);
        }

        public void Dispose()
        {
            if (MovedDirectory == null) return;
            try
            {
                if (previousDirectory != null && Directory.Exists(previousDirectory)) Directory.Delete(previousDirectory, true);
            }
            catch { }
            previousDirectory = MovedDirectory;
        }
    }
}
