/*
 * Declarations of the native engine library (savapi.dll, cdecl, UTF-8 char* strings) and of the two
 * kernel32 calls Savapi uses to preload it, with the structures they exchange.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SavapiNET
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct GlobalInitProperties
    {
        public uint ProgramType;
        public uint ApiMajorVersion;
        public uint ApiMinorVersion;
        public string EngineDirectoryPath;
        public string VdfDirectoryPath;
        public string KeyFileName;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SAVAPI_version
    {
        public uint major;
        public uint minor;
        public uint build_major;
        public uint build_minor;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SAVAPI_instance_init
    {
        public IntPtr user_data;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SAVAPI_signal_data
    {
        public IntPtr data;
    }

    internal static class NativeMethods
    {
        private const string Lib = "savapi.dll";

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_initialize(ref GlobalInitProperties properties);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_reload_engine_ex(ref GlobalInitProperties properties);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_reload_engine();

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_uninitialize();

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SAVAPI_APC_initialize")]
        private static extern Status SAVAPI_APC_initialize_native([In] ApcInitData data);

        /// <summary>
        /// A class passed by ref would reach native code as a pointer to a pointer, so it goes in by value.
        /// </summary>
        public static Status SAVAPI_APC_initialize(ref ApcInitData data)
        {
            return SAVAPI_APC_initialize_native(data);
        }

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_APC_uninitialize();

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_get_version(ref SAVAPI_version version);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_create_instance(ref SAVAPI_instance_init init, ref IntPtr handle);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_release_instance(ref IntPtr handle);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_register_callback(IntPtr handle, CallbackTypes type, Callback callback);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_unregister_callback(IntPtr handle, CallbackTypes type, Callback callback);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_scan(IntPtr handle, string path);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_send_signal(IntPtr handle, int signal, ref SAVAPI_signal_data data);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_get(IntPtr handle, Options option, StringBuilder value, ref uint size);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_set(IntPtr handle, Options option, string value);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_set_log_callback(LogCallback callback, LoggingLevel level, IntPtr userData);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
        public static extern Status SAVAPI_extract_malware_names(string directory);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr module);
    }
}
