/*
 * Adds or removes an Explorer context-menu entry by writing under
 * HKEY_CLASSES_ROOT\{fileType}\shell\{shellKeyName}. The menu text goes in the default value, with
 * a quoted icon path beside it and a command subkey holding the command line. Registry errors are
 * printed to the console instead of thrown.
 */
using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace Helper
{
    public static class FileShellExtension
    {
        public static void Register(string fileType, string shellKeyName, string menuText, string menuCommand, string pathIco)
        {
            try
            {
                string keyPath = String.Format(@"{0}\shell\{1}", fileType, shellKeyName);

                using (RegistryKey menuKey = Registry.ClassesRoot.CreateSubKey(keyPath))
                {
                    menuKey.SetValue(null, menuText);
                    menuKey.SetValue("Icon", string.Format("\"{0}\"", pathIco));
                }

                using (RegistryKey menuCommandKey = Registry.ClassesRoot.CreateSubKey(string.Format(@"{0}\command", keyPath)))
                {
                    menuCommandKey.SetValue(null, menuCommand);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public static void Unregister(string fileType, string shellKeyName)
        {
            string keyPath = String.Format(@"{0}\shell\{1}", fileType, shellKeyName);

            try
            {
                // Removes the entry key together with its command subkey; if the key is missing,
                // the exception is only printed.
                Registry.ClassesRoot.DeleteSubKeyTree(keyPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public static bool IsElevated
        {
            get
            {
                // True when the current Windows identity is in the built-in Administrators role.
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

    }
}
