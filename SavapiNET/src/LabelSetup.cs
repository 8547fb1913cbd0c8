/*
 * Branding of the build: label and company names, and the backoffice links. The links are built on
 * the environment variable SECURITY_BACKOFFICE (default http://localhost:8765/), which points at the
 * backoffice stand-in on this machine.
 */
using System;

namespace Setup
{
    public static class LabelSetup
    {
        public const string LabelName = "Security";
        public const string LabelNameNoSpace = "Security";
        public const string CompanyName = "Security";

        private static readonly string BackofficeBase = GetBackofficeBase();

        public static readonly string BackofficeLink = BackofficeBase + "backoffice";
        public static readonly string BackofficeIp = BackofficeBase + "backoffice";
        public static readonly string BugReportLink = BackofficeBase + "bugreport";
        public static readonly string LicenseLink = BackofficeBase + "license";

        private static string GetBackofficeBase()
        {
            var value = Environment.GetEnvironmentVariable("SECURITY_BACKOFFICE");
            if (string.IsNullOrEmpty(value)) value = "http://localhost:8765/";
            return value.EndsWith("/") ? value : value + "/";
        }

        /// <summary>
        /// The build's custom number; this build has none.
        /// </summary>
        public static int? GetCustom1Key()
        {
            return null;
        }
    }
}
