/*
 * The installer's arguments as InstCtrl reads them for the install page. Tokens: "cip" cancels the
 * install page, "cup" the uninstall page, "dp#N" opens the install page N minutes later, "ds#N" (the
 * window program's start delay) is passed over, and name=value tokens make up Vars, the query string
 * ("?a=1&b=2") appended to the landing pages. Any other token makes ParseArguments fail.
 */
using System;
using System.Collections.Generic;

namespace Helper
{
    public class CommandArguments
    {
        private readonly string[] _args;

        public bool CancelInstallPage;
        public bool CancelUninstallPage;
        public bool DelayPage;
        public int DelayPageMinutes;
        public string Vars;

        /// <summary>
        /// Null is accepted; ParseArguments then fails.
        /// </summary>
        public CommandArguments(string[] args)
        {
            _args = args;
        }

        public bool ParseArguments()
        {
            if (_args == null) return false;
            var vars = new List<string>();
            foreach (var arg in _args)
            {
                if (arg == "cip") CancelInstallPage = true;
                else if (arg == "cup") CancelUninstallPage = true;
                else if (arg.StartsWith("dp#"))
                {
                    if (!int.TryParse(arg.Substring(3), out DelayPageMinutes)) return false;
                    DelayPage = true;
                }
                else if (arg.Contains("ds#")) continue;
                else if (arg.IndexOf('=') > 0) vars.Add(arg);
                else return false;
            }
            Vars = vars.Count == 0 ? null : "?" + String.Join("&", vars);
            return true;
        }
    }
}
