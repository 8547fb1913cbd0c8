/*
 * Fetches the remote product configuration, caches it encrypted on disk and copies its links and
 * trial settings into Global. The constructor first builds the form body kept in _postData.
 * GetOnlineConfig then posts that body through AskBackofficeServer to the main link and, if that
 * yields nothing, to the IP address. When assignGlobal is set, a missing online answer falls back
 * to the cached file from ReadConfigFile, while a good answer overwrites that cache. Several link
 * values get the file-supplied suffix added by AssignVar.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Encoding = System.Text.Encoding;
using HttpWebRequest = System.Net.HttpWebRequest;
using Helper;
using Newtonsoft.Json;

namespace Bo
{
	public class Backoffice
	{
		private static readonly string ConfigPath = Path.Combine(Helper.Helper.AppData, "uhjk.czx");

		private string GetPostData()
		{
			return _postData;
		}
		
		private void SetPostData(string value)
		{
			_postData = value;
		}

		private string _postData;

		private OnlineConfiguration _onlineConfig;

		/// <summary>
		/// Gives the start of the body: l=1035&amp;tmVersion=M when GetMark returns M, or just
		/// l=1035 when it returns null.
		/// </summary>
		private static string HeadData()
		{
			var trVersion = Helper.Helper.GetMark();
			if(trVersion!=null)
				return string.Format("l={0}&tmVersion={1}", 1035, trVersion);
			
			return string.Format("l={0}", 1035);
		}
		
		public Backoffice(string key, bool assignGlobal)
		{
			var loCulture = Helper.Helper.MyCultureInfo();

			// first assign postData
			SetPostData(HeadData());
			if (loCulture != null)
			{
				SetPostData(GetPostData() + string.Format("&lang={0}", loCulture));
			}
			SetPostData(GetPostData() + string.Format("&eK={0}", key));
			#region Var

			// This must come after the body is assembled, because each AskBackofficeServer call
			// posts whatever GetPostData returns at that moment.
			SetOnlineConfig(GetOnlineConfig());
			
			#endregion

			var configFromFile = Helper.Helper.ReadVarsFromFile();
			if (assignGlobal)
			{
				// A configuration is non-null here only if it passed the JsonSuccess check, so the
				// cache file is written only from such answers.
				if (OnlineConfig == null)
					SetOnlineConfig(ReadConfigFile());
				else
					WriteConfigFile();
				if (OnlineConfig != null)
				{
					Global.AboutUs = AssignVar(OnlineConfig.AboutUs, configFromFile);
					Global.DelayTrialPopup = OnlineConfig.DelayTrialPopup;
					Global.DelayTrialPopupByDays = OnlineConfig.DelayTrialPopupByDays;
					Global.TrialWillLastDays = OnlineConfig.TrialWillLastDays;
					Global.Trialenabled = OnlineConfig.Trialenabled;
					Global.BuyLink = AssignVar(OnlineConfig.BuyLink, configFromFile);
					Global.Support = AssignVar(OnlineConfig.Support, configFromFile);
					Global.MainProductPage = AssignVar(OnlineConfig.MainProductPage, configFromFile);
					Global.MainProductPageText = OnlineConfig.MainProductPageText;
					
					Global.Linkafterinstall = OnlineConfig.Linkafterinstall;
					Global.Linkafteruninstall = OnlineConfig.Linkafteruninstall;
					Global.RenewLink = AssignVar(OnlineConfig.RenewLink, configFromFile);
					// A missing splash time is stored as DateTime.MinValue.
					Global.SplashPopupTime = OnlineConfig.SplashPopupTime.HasValue ? OnlineConfig.SplashPopupTime.Value : DateTime.MinValue;
					Global.ForceUpdate = OnlineConfig.ForceUpdate;
					Global.PhoneNum = OnlineConfig.PhoneNum;
					Global.WillExpireDays = OnlineConfig.WillExpireDays;
				}
			}
		}
		
		/// <summary>
		/// Appends the value read by ReadVarsFromFile as a suffix. Online "X" with file "7" gives
		/// "X.nr=7", and a null online value gives ".nr=7". A null file value leaves the online
		/// value unchanged.
		/// </summary>
		private string AssignVar(string onlineValue,string configFromFile)
		{
			if(configFromFile==null)
				return onlineValue;

			return onlineValue + string.Format(".nr={0}", configFromFile);
		}
		
		public string UninstallLink
		{
			get
			{
				return OnlineConfig != null ? OnlineConfig.Linkafteruninstall : null;
			}
		}
		
		public string InstallLink
		{
			get
			{
				return OnlineConfig != null ? OnlineConfig.Linkafterinstall : null;
			}
		}

		/// <summary>
		/// Returns null when the file is absent. It also returns null when reading, decrypting or
		/// deserializing throws, and in that case the message is logged.
		/// </summary>
		public static OnlineConfiguration ReadConfigFile()
		{
			if (!File.Exists(ConfigPath))
				return null;
			
			try
			{
				using (var logReader = new StreamReader(ConfigPath))
				{
					string savedJsonx = new Crypto().DecryptStringAes(logReader.ReadToEnd());
					
					return JsonConvert.DeserializeObject<OnlineConfiguration>(savedJsonx);
				}
			}
			catch (Exception ex)
			{
                Helper.Logger.AppendLine(ex.Message, "General", true);
				return null;
			}
		}
		
		private void WriteConfigFile()
		{
			try
			{
				string jsonx = JsonConvert.SerializeObject(OnlineConfig);
				var loCrypto = new Crypto();
				using (var logwriter = new StreamWriter(ConfigPath, false))
				{
					logwriter.Write(loCrypto.EncryptStringAes(jsonx));
				}
			}
			catch (Exception ex)
			{
                Helper.Logger.AppendLine(ex.Message, "General", true);
			}
		}

		public OnlineConfiguration OnlineConfig
		{
			get { return _onlineConfig; }
		}
		
		private void SetOnlineConfig(OnlineConfiguration onlineConfig)
		{
			_onlineConfig = onlineConfig;
		}
		
		private OnlineConfiguration GetOnlineConfig()
		{
			// if first doesnt work live the 2-nd
			OnlineConfiguration onlineConfiguration;
			try
			{
				// Each AskBackofficeServer call already retries once, so up to four posts are
				// made: two to the link, then two to the IP.
				string str = AskBackofficeServer(false, false);
				if (str == null)
				{
					str = AskBackofficeServer(false, true);
				}

				if (str == null)
				{
					return null;
				}
				
				onlineConfiguration = JsonConvert.DeserializeObject<OnlineConfiguration>(str);
			}
			catch (Exception ex)
			{
				Helper.Logger.AppendLine(ex.Message, "General", true);
				return null;
			}

			// An answer whose s_check flag is false is treated the same as no answer.
			return onlineConfiguration == null || !onlineConfiguration.JsonSuccess? null : onlineConfiguration;
		}
		
		/// <summary>
		/// Returns the raw response text, or null once both attempts for the chosen address fail.
		/// Only the second failure is logged.
		/// </summary>
		private string AskBackofficeServer(bool secondTry, bool ip)
		{
			HttpWebRequest request;
			if(ip)
				request = (HttpWebRequest) WebRequest.Create(Setup.LabelSetup.BackofficeIp);
			else
				request = (HttpWebRequest) WebRequest.Create(Setup.LabelSetup.BackofficeLink);
			
			byte[] byteArray = Encoding.UTF8.GetBytes(GetPostData());
			request.Method = "POST";
			// Each attempt waits at most five seconds.
			request.Timeout = 5000;
			request.ContentType = "application/x-www-form-urlencoded";
			request.ContentLength = byteArray.Length;
			
			try
			{
				using (Stream dataStream = request.GetRequestStream())
				{
					dataStream.Write(byteArray, 0, byteArray.Length);
					using (WebResponse response = request.GetResponse())
					{
						using (Stream stream = response.GetResponseStream())
						{
							using (var reader = new StreamReader(stream))
							{
								return reader.ReadToEnd();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (!secondTry)
				{
					return  AskBackofficeServer(true,ip);
				}

			    Helper.Logger.AppendLine(ex.Message, "General", true);

				return null;
			}
		}
	}
}
