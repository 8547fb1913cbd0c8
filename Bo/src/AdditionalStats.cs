/*
 * Reports a stats event for the running install to the bug-report endpoint as a URL-encoded form
 * POST. The constructor fixes the event tag, the registered flag and the reason. Send builds the
 * body through Body, which gathers the stored key and hash, a key hash recomputed from the stored
 * key, machine and version details and the current log text. It then posts that body and retries
 * once on failure.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Bo
{
	public class AdditionalStats
	{
		private string _statsType;
		private string _reason;
		private bool _registered;
		public enum WhatStats
		{
		    BugReport,
			StartupStats,
			Email,
		}

		/// <summary>
		/// Passing WhatStats.Email throws ArgumentOutOfRangeException here, because GetStatsType
		/// maps only BugReport and StartupStats.
		/// </summary>
		public AdditionalStats(WhatStats whatStats, bool registered, string reason)
		{
			_statsType = GetStatsType(whatStats);
			_registered = registered;
			_reason = reason;
		}

		private string GetStatsType(WhatStats whatStats)
		{
			switch (whatStats)
			{
				case WhatStats.BugReport:
					return "sbStat";
				case WhatStats.StartupStats:
					return "statStart";
				default:
					throw new ArgumentOutOfRangeException("XX020");
			}
		}

		public void Send(bool second)
		{
			string req = Body();
			WebRequest request = WebRequest.Create(Setup.LabelSetup.BugReportLink);
		    byte[] byteArray = Encoding.UTF8.GetBytes(req);
			request.Method = "POST";
			request.Timeout = 10 * 1000;
			request.ContentType = "application/x-www-form-urlencoded";
			request.ContentLength = byteArray.Length;

			try
			{
				// create request and send bug text
				using (Stream dataStream = request.GetRequestStream())
				{
					dataStream.Write(byteArray, 0, byteArray.Length);
					using (WebResponse response = request.GetResponse())
					{
						using (Stream stream = response.GetResponseStream())
						{
							using (StreamReader reader = new StreamReader(stream))
							{
								// just read the response
// ReSharper disable once UnusedVariable
								string mailResponse = reader.ReadToEnd();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure retries exactly once. Each failing call logs its own message after any
				// retry, so two failures write two log lines.
				if (!second)
					Send(true);

                Helper.Logger.AppendLine(ex.Message, "BO022", true);
			}
		}
		private string Body()
		{
			object key = Registration.RegisteredKey ?? "";
			object hash = Registration.RegisteredHash ?? "";
			string mac = Helper.Helper.GetMacAddress();
			// The key hash is rebuilt with CreateHash and ByteArrToString, the same way
			// CheckIfRegistered recomputes it, so it sits beside the stored hash sent as aH.
			byte[] keyHash = Registration.CreateHash(key.ToString(), mac);
			string registeredKeyHash = Registration.ByteArrToString(keyHash);

			string body = "{0}=1&key={1}&aH={2}&aHashByPc={3}&mac={4}&cInfo={5}&encName={6}&cPage={7}&windowsVersion={8}&is64Bit={9}&version={10}&reason={11}&machineGuid={12}&reged={13}&logText={14}";
			object[] vars = {_statsType, key,
				Helper.Helper.MySqlEscape(hash.ToString()), registeredKeyHash=="null"? string.Empty: registeredKeyHash, mac, Helper.Helper.MyCultureInfo(), 
				Helper.Helper.MySqlEscape(Encoding.Default.EncodingName), 1035, Environment.OSVersion.Version, YesNo(Helper.Helper.Is64BitOS),
				Helper.Helper.ApplicationVersionStr, Helper.Helper.MySqlEscape(_reason),
				Helper.Helper.MySqlEscape(Helper.FingerPrint.MachineId), YesNo(_registered), Helper.Logger.LogText};
			// Each value goes through Convert.ToString, so a null becomes an empty field, and is
			// then URL-encoded. The array order must match placeholders {0} to {14} in body.
			for (int i = 0; i < vars.Length; i++)
				vars[i] = WebUtility.UrlEncode(Convert.ToString(vars[i]));
			return string.Format(body, vars);
		}
		private static string YesNo(bool value)
		{
			return value ? "yes" : "no";
		}
	}
}
