/*
 * Holds one error report, filled either from the native error callback or from a wrapped managed
 * exception.
 */
using System;
using SavapiNET.Results;

namespace SavapiNET
{
    public struct ErrorData
    {
        /// <summary>
        /// An exception takes priority. Otherwise Code is read as Status, ScanWarnings or ScanInfo
        /// depending on ErrorLevel; an undefined code prints as its number, and any other level
        /// yields an empty string.
        /// </summary>
        public string ErrorCode
        {
            get
            {
                if (Exception != null)
                {
                    return Exception.Message;
                }

                if (ErrorLevel == ErrorLevel.Error)
                    return ((Status)Code).ToString();

                if (ErrorLevel == ErrorLevel.Warning)
                    return ((ScanWarnings)Code).ToString();

                return ErrorLevel == ErrorLevel.Info ? ((ScanInfo)Code).ToString() : string.Empty;
            }
        }

        public FileDetails FileDetails;
        public ErrorCategory Category;
        public ErrorLevel ErrorLevel;
        public int Code;
        public IntPtr Options;
        public Exception Exception;
    }
}
