/*
 * Identifies this machine for the backoffice: the system's machine id (/etc/machine-id on Linux,
 * MachineGuid of the Windows cryptography key otherwise), as a Guid string.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Helper
{
    public static class FingerPrint
    {
        public static string MachineId
        {
            get
            {
                Guid id;
                if (File.Exists("/etc/machine-id") && Guid.TryParse(File.ReadAllText("/etc/machine-id").Trim(), out id))
                    return id.ToString();
                return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null) as string;
            }
        }
    }
}
