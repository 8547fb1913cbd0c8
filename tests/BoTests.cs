using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Bo;
using Microsoft.Win32;
using Setup;
using Xunit;

namespace Tests
{
    /// <summary>The backoffice stand-in, started from build/ for the tests that post to it.</summary>
    public sealed class BackofficeServer : IDisposable
    {
        public static readonly string BuildDir = Path.GetDirectoryName(typeof(BackofficeServer).Assembly.Location);
        Process _process;

        public BackofficeServer() { Start(); }

        public void Start()
        {
            // Standard output is redirected but never read.
            _process = Process.Start(new ProcessStartInfo("mono", "Backoffice.exe") { WorkingDirectory = BuildDir, UseShellExecute = false, RedirectStandardOutput = true });
            // Up to 100 tries 100 ms apart, about 10 seconds. If the server never answers, Start
            // returns silently and the tests then fail on their own assertions.
            for (int i = 0; i < 100; i++)
            {
                try { new WebClient().DownloadString(LabelSetup.BackofficeLink); return; }
                catch (WebException) { Thread.Sleep(100); }
            }
        }

        public void Stop()
        {
            if (!_process.HasExited) { _process.Kill(); _process.WaitForExit(); }
        }

        public void Dispose() { Stop(); }

        /// <summary>Runs the action and returns what the stand-in logged meanwhile.</summary>
        public static string Logged(Action action)
        {
            string path = Path.Combine(BuildDir, "backoffice.log");
            // Substring from the earlier length gives only the text appended during the action,
            // which holds as long as the log only grows.
            int before = File.Exists(path) ? File.ReadAllText(path).Length : 0;
            action();
            return File.Exists(path) ? File.ReadAllText(path).Substring(before) : "";
        }
    }

    public class BoTests : IClassFixture<BackofficeServer>
    {
        /// <summary>
        /// A well-formed key of five groups of five characters.
        /// </summary>
        const string SomeKey = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY";
        readonly BackofficeServer _server;

        public BoTests(BackofficeServer server) { _server = server; }

        static void StoreKey(string key, string hash)
        {
            using (var k = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\" + LabelSetup.LabelNameNoSpace))
            {
                // DeleteValue with false does not throw for a missing value, so passing null
                // leaves that value absent.
                foreach (var name in new[] { "rK", "rHash" }) k.DeleteValue(name, false);
                if (key != null) k.SetValue("rK", key);
                if (hash != null) k.SetValue("rHash", hash);
            }
            foreach (var file in new[] { ".working", ".sold" }) File.Delete(Path.Combine(Helper.Helper.AppData, file));
        }

        [Fact]
        public void OnlineConfigurationIsCachedAssignedAndReadOffline()
        {
            // Without the cached file, the first Backoffice must fetch its configuration online
            // and write the cache.
            File.Delete(Path.Combine(Helper.Helper.AppData, "uhjk.czx"));
            var online = new Backoffice(null, true);
            Assert.Equal(30, Helper.Global.TrialWillLastDays);
            Assert.Equal(LabelSetup.BackofficeLink.Replace("backoffice", "install"), online.InstallLink);
            Assert.Equal(30, Backoffice.ReadConfigFile().TrialWillLastDays);

            // Zeroing the value first means that reading 30 with the server stopped proves it came
            // from the cache.
            Helper.Global.TrialWillLastDays = 0;
            _server.Stop();
            try
            {
                Assert.Equal(online.InstallLink, new Backoffice(null, true).InstallLink);
                Assert.Equal(30, Helper.Global.TrialWillLastDays);
                Assert.StartsWith(LabelSetup.BackofficeLink.Replace("backoffice", "buy"), Helper.Global.BuyLink);
            }
            finally { _server.Start(); }
        }

        [Fact]
        public void CreateHashGivesTheKeyCryptDeriveKeyGivesOnWindows()
        {
            // The crash report compares against this literal: the hash of "unknown".
            Assert.Equal("24121719145182112214247227371141711511624221218561452619335158",
                Registration.ByteArrToString(Registration.CreateHash("unknown", Helper.Helper.GetMacAddress())));
        }

        [Fact]
        public void NoStoredKeyIsNotRegistered()
        {
            StoreKey(null, null);
            string reason;
            Assert.False(Registration.CheckIfRegistered(true, out reason));
            Assert.Equal("Key XE1", reason);
        }

        [Fact]
        public void StoredKeyIsRefusedOnline()
        {
            // The hash is built for this machine's MAC, so the local check passes and the online
            // check is reached and refused.
            StoreKey(SomeKey, Registration.ByteArrToString(Registration.CreateHash(SomeKey, Helper.Helper.GetMacAddress())));
            try
            {
                string reason = null;
                string log = BackofficeServer.Logged(() => Assert.False(Registration.CheckIfRegistered(true, out reason)));
                Assert.Equal("Key XE8", reason);
                Assert.Contains("licence check: nr=" + SomeKey, log);
                Assert.Equal(DateTime.MinValue, Registration.ExpirationDate());
            }
            finally { StoreKey(null, null); }
        }

        [Fact]
        public void WrongStoredHashIsNotRegistered()
        {
            // Offline check (false) against a hash that does not match the key.
            StoreKey(SomeKey, "123");
            try
            {
                string reason;
                Assert.False(Registration.CheckIfRegistered(false, out reason));
                Assert.Equal("Key XE3", reason);
            }
            finally { StoreKey(null, null); }
        }

        [Fact]
        public void KeyCheckAndActivationAreRefused()
        {
            // Two groups are not a valid key format.
            Assert.False(Registration.CheckKeyFormat("ABCDE-FGHIJ"));
            string log = BackofficeServer.Logged(() =>
            {
                Assert.False(Registration.OnlineCheckKey(SomeKey));
                Assert.False(Registration.EnableKey(SomeKey, false));
            });
            Assert.Contains("key check or expiry: nr=" + SomeKey + "&l=1035", log);
            Assert.Contains("activation: mac=", log);
        }

        [Fact]
        public void CrashReportReachesTheServer()
        {
            StoreKey(null, null);
            // The window program's own report (AV.Program.Send); an unregistered copy sends the
            // hash of "unknown" as empty.
            var send = Assembly.LoadFrom(Path.Combine(BackofficeServer.BuildDir, "Security.exe")).GetType("AV.Program").GetMethod("Send");
            string log = BackofficeServer.Logged(() => send.Invoke(null, new object[] { false }));
            Assert.Contains("POST /bugreport crash report: bugreport=1&key=unknown&reghash=unknown&genhash=&mac=", log);
        }

        [Fact]
        public void BugReportStatsReachTheServer()
        {
            string log = BackofficeServer.Logged(() => new AdditionalStats(AdditionalStats.WhatStats.BugReport, false, "test reason").Send(false));
            Assert.Contains("POST /bugreport crash report: sbStat=1&key=&aH=", log);
            Assert.Contains("reason=test+reason", log);
            // The reason is form-encoded: & becomes %26 and = becomes %3D.
            Assert.Contains("reason=a%26b%3D1", BackofficeServer.Logged(() => new AdditionalStats(AdditionalStats.WhatStats.BugReport, false, "a&b=1").Send(false)));
        }
    }
}
