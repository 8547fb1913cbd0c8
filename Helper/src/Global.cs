/*
 * Holds application-wide static state: trial and licence values, product and support links, update
 * settings, scanning options and the single AvServiceProxy. Nothing here loads or saves these
 * values; other code assigns them and reads them back. CreateProxy must run before Proxy is used.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using System.Windows.Forms;
using Helper.Proxy;
using AvSrvEngine;
using SavapiNET;
using static AvSrvEngine.SavapiHelper;

namespace Helper
{
    public static class Global
    {
        #region declarations
        //user option begin
        //----------------
        public static bool TrialExpired;
        public static bool DelayTrialPopup;
        public static int DelayTrialPopupByDays;
        public static int TrialWillLastDays;
        public static bool Trialenabled;
        public static string BuyLink;
        public static string AboutUs;
        public static string Support;
        public static string MainProductPage;
        private static string _mainProductPageText;
        public static string Linkafterinstall;
        public static string Linkafteruninstall;
        public static string RenewLink;
        public static DateTime SplashPopupTime;
        public static string UpdateServerUrl
        {
            get { return _updateServerUrl; }
            set { _updateServerUrl = value; }
        }

        public static bool ForceUpdate;

        public static string PhoneNum;

        public static string MainProductPageText
        {
            get { return _mainProductPageText; }
            set { _mainProductPageText = value; }
        }

        public static string WillExpireDays;

        public static TypeOfScan ScanType;
        //---------------
        //user options end
        

        public static int ScannerInstanceCount = 1;
        public static bool IsRegistered;
        public static UpdateResult UpdateResult;
        public static bool RebootRequired;
        public static DateTime ExpirationDate;
        public static string MachineId;
        private static string _updateServerUrl;

        public static DateTime FirstRunDate;

        /// <summary>
        /// Starts as a fresh SavapiOptions object rather than null.
        /// </summary>
        public static SavapiOptions Settings = new SavapiOptions();

        public static bool IsFirstRun
        {
            get
            {
                // FirstRunDate stays DateTime.MinValue until something assigns it, so an unset
                // date counts as a first run.
                return FirstRunDate == DateTime.MinValue;
            }
        }
        public static AvServiceProxy Proxy;
        #endregion
        #region methods
        /// <summary>
        /// Handlers are attached before Connect so that options-loaded and state-change events
        /// raised while connecting reach them, and each state change is copied into
        /// Proxy.SavapiState. Returns Connect's result, and Proxy stays assigned even when that
        /// result is false.
        /// </summary>
        public static bool CreateProxy(Action onOptionsLoaded)
        {
            Proxy = new AvServiceProxy();
            Proxy.OnOptionsLoad += onOptionsLoaded;
            Proxy.OnSavapiChangedState += (state => Proxy.SavapiState = state);
            return Proxy.Connect();
        }
        #endregion
    }
}
