/*
 * Callback data handed over by the native engine and the event-args types built from it. Every
 * constructor copies what it needs out of native memory at once, because the pointers die when the
 * callback returns while callers keep FileDetails and MalwareInfo (history, WCF).
 */
using System;
using System.Runtime.InteropServices;
using SavapiNET.Events;
using SavapiNET.Helpers;

namespace SavapiNET
{
    /// <summary>
    /// What a native callback receives: its type, the user data and a pointer to the per-type payload.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CallbackData
    {
        public CallbackTypes Type;
        public IntPtr UserData;
        public IntPtr Data;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void LogCallback(LoggingLevel level, string message, IntPtr userData);

    public class FileStatusEventArgs : EventArgs
    {
        public FileStatusData FileStatusData { get; private set; }

        internal FileStatusEventArgs(CallbackData data)
        {
            var native = (NativeFileStatus)Marshal.PtrToStructure(data.Data, typeof(NativeFileStatus));
            FileStatusData = new FileStatusData
            {
                FileDetails = native.FileDetails.ToManaged(),
                ScanAnswer = (ScanStatus)native.ScanAnswer,
                MalwareInfo = native.MalwareInfo.ToManaged()
            };
        }
    }

    public class PreScanEventArgs : EventArgs
    {
        public PreScanData PreScanData { get; private set; }
        public bool Cancel { get; set; }

        internal PreScanEventArgs(CallbackData data)
        {
            PreScanData = new PreScanData { FileDetails = NativeFileDetails.Read(data.Data) };
        }
    }

    public class OpenArchiveEventArgs : EventArgs
    {
        public OpenArchiveData OpenArchiveData { get; private set; }
        public bool Cancel { get; set; }

        internal OpenArchiveEventArgs(CallbackData data)
        {
            OpenArchiveData = new OpenArchiveData { FileDetails = NativeFileDetails.Read(data.Data) };
        }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorData ErrorData { get; private set; }

        internal ErrorEventArgs(CallbackData data)
        {
            var native = (NativeError)Marshal.PtrToStructure(data.Data, typeof(NativeError));
            ErrorData = new ErrorData
            {
                FileDetails = native.FileDetails.ToManaged(),
                Category = (ErrorCategory)native.Category,
                ErrorLevel = (ErrorLevel)native.Level,
                Code = native.Code,
                Options = native.Options
            };
        }

        public ErrorEventArgs(ErrorData errorData)
        {
            ErrorData = errorData;
        }
    }

    public class ReportProgressEventArgs : EventArgs
    {
        public FileDetails FileDetails { get; private set; }

        internal ReportProgressEventArgs(CallbackData data)
        {
            FileDetails = NativeFileDetails.Read(data.Data);
        }
    }

    public class ReportContentEventArgs : EventArgs
    {
        public FileDetails FileDetails { get; private set; }

        internal ReportContentEventArgs(CallbackData data)
        {
            FileDetails = NativeFileDetails.Read(data.Data);
        }
    }

    public class ReportScanDetailsEventArgs : EventArgs
    {
        public FileDetails FileDetails { get; private set; }

        internal ReportScanDetailsEventArgs(CallbackData data)
        {
            FileDetails = NativeFileDetails.Read(data.Data);
        }
    }

    public class LoggerEventArgs : EventArgs
    {
        public LoggingLevel LoggingLevel { get; private set; }
        public string LogMessage { get; private set; }

        public LoggerEventArgs(LoggingLevel loggingLevel, string logMessage)
        {
            LoggingLevel = loggingLevel;
            LogMessage = logMessage;
        }
    }
}

namespace SavapiNET.Events
{
    public class FileStatusData
    {
        public ScanStatus ScanAnswer;
        public FileDetails FileDetails;
        public MalwareInfo MalwareInfo;
    }

    public class PreScanData
    {
        public FileDetails FileDetails;
    }

    public class OpenArchiveData
    {
        public FileDetails FileDetails;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeFileDetails
    {
        public IntPtr Name;
        public int Type;
        public uint Level;

        public FileDetails ToManaged()
        {
            return new FileDetails { Name = NativeString.Read(Name), Type = (FileType)Type, Level = Level };
        }

        public static FileDetails Read(IntPtr data)
        {
            return data == IntPtr.Zero ? new FileDetails() : ((NativeFileDetails)Marshal.PtrToStructure(data, typeof(NativeFileDetails))).ToManaged();
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeMalwareInfo
    {
        public IntPtr Name;
        public IntPtr Type;
        public IntPtr Message;
        public uint Removable;

        public MalwareInfo ToManaged()
        {
            return new MalwareInfo { Name = NativeString.Read(Name), Type = NativeString.Read(Type), Message = NativeString.Read(Message), Removable = Removable };
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeFileStatus
    {
        public NativeFileDetails FileDetails;
        public int ScanAnswer;
        public NativeMalwareInfo MalwareInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeError
    {
        public NativeFileDetails FileDetails;
        public int Category;
        public int Level;
        public int Code;
        public IntPtr Options;
    }
}

namespace SavapiNET.Helpers
{
    internal static class NativeString
    {
        /// <summary>
        /// Copies a NUL-terminated UTF-8 string; null gives an empty string.
        /// </summary>
        public static string Read(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return string.Empty;
            var length = 0;
            while (Marshal.ReadByte(ptr, length) != 0) length++;
            var bytes = new byte[length];
            Marshal.Copy(ptr, bytes, 0, length);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}
