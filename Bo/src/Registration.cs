/*
 * Checks and activates license keys against the backoffice server and verifies the key stored on
 * this machine. A key is first checked for its 29-character shape. Activation then posts the key
 * with a hash that CreateHash derives through CryptDeriveKey, along with the MAC address, optional
 * registry numbers and the machine id. The stored key and hash come from the registry, with files
 * under AppData as a fallback. CheckIfRegistered recomputes the hash and compares it before an
 * optional online check. Each request is a form POST to BackofficeLink whose plain-text answer is
 * trimmed and then compared or parsed.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using Helper;

namespace Bo
{
	public class Registration
	{
		#region Registration
		/// <summary>
		/// Check online key enabled or not
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool OnlineCheckKey(string key)
		{
			if (!CheckKeyFormat(key))
				return false;

			// The loop runs for i from 0 to 5, so a key that never gets ok is sent six times. The
			// first ok ends it.
			for (int i = 0; i <= 5; i++)
			{
				bool checkResult = CheckKey(key);
				if (checkResult) return true;
			}

			return false;
		}

		/// <summary>
		/// Return if key have valid format or not
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool CheckKeyFormat(string key)
		{
			// The length must be exactly 29 before the dash positions are tested.
			if (key.Length != 29)
				return false;
			if (!CheckKeyIsDigit(key))
				return false;
			return true;
		}

		/// <summary>
		/// Check if key enabled online or not
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns> 
		private static bool CheckKey(string key)
		{
			bool result;
			WebRequest request = WebRequest.Create(Setup.LabelSetup.BackofficeLink);
			byte[] byteArray = Encoding.UTF8.GetBytes(string.Format("nr={0}&l={1}", key, 1035));
			request.Method = "POST";
			request.Timeout = 10 * 1000;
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
							using (StreamReader reader = new StreamReader(stream))
							{
								string mailResponse = reader.ReadToEnd();

								// Only a body that trims to exactly ok counts. Any other text, or
								// any exception, gives false.
								result = !string.IsNullOrEmpty(mailResponse) && mailResponse.Trim() == "ok";
							}
						}
					}
				}
			}
			catch(Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Check if key have digit chars
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private static bool CheckKeyIsDigit(string key)
		{
			for (int i = 0; i < key.Length; i++)
			{
				// Only these three positions are tested, and each must be a dash. The other
				// characters are not checked.
				if ((i == 5 || i == 11 || i == 17) && key[i] != '-')
					return false;
			}

			return true;
		}

		/// <summary>
		/// Check if saved key is enabled on user
		/// </summary>
		/// <returns></returns>
		public static bool CheckIfRegistered(bool checkOnline, out string reason)
		{
			// Failures are reported through reason in check order. XE1 means no stored key, XE2
			// means no stored hash, XE3 means the stored hash differs from the recomputed one.
			// Otherwise reason is whatever the online check sets.
			object key = RegisteredKey;
			if (key == null)
			{
				reason = "Key XE1";
				return false;
			}

			object regHash = RegisteredHash;
			if (regHash == null)
			{
				reason = "Key XE2";
				return false;
			}

			var mac = Helper.Helper.GetMacAddress();
			string currentHash = ByteArrToString(CreateHash(key.ToString(), mac));

			// The stored value is cast to string and compared, culture-invariantly, with the
			// decimal text that CreateHash and ByteArrToString give for the stored key.
			if (!string.Equals((string)regHash, currentHash, StringComparison.InvariantCulture))
			{
				reason = "Key XE3";
				return false;
			}

			if (checkOnline && !OvernetCheckIfRegistered(key.ToString(), 5, 0, out reason))
			{
				return false;
			}
			reason = string.Empty;
			return true;
		}

		/// <summary>
		/// Check online if saved key enabled on user
		/// </summary>
		/// <param name="key"></param>
		/// <param name="tryCount"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		private static bool OvernetCheckIfRegistered(string key, int tryCount, int count, out string reason)
		{
			try
			{
				var request = (HttpWebRequest)WebRequest.Create(Setup.LabelSetup.BackofficeLink);
				var byteArray = Encoding.UTF8.GetBytes(string.Format("nr={0}&l={1}&c={2}", key, 1035, Helper.Helper.ApplicationVersion));
				request.Method = "POST";
				request.Timeout = 10 * 1000;
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = byteArray.Length;
				using (Stream dataStream = request.GetRequestStream())
				{
					dataStream.Write(byteArray, 0, byteArray.Length);
				    using (var httpResponse = (HttpWebResponse)request.GetResponse())
				    {
						using (var stream = httpResponse.GetResponseStream())
						{
							using (var reader = new StreamReader(stream))
							{
							    // just read the response
							    string mailResponse = reader.ReadToEnd().Trim();
							    // An answer of disable ends the check at once with XE8. Any text
							    // other than ok or disable is thrown as XE9, so it is caught below
							    // and counted like a network error.
							    if (mailResponse == "ok")
							    {
							        reason = string.Empty;
							        return true;
							    }
							    if (mailResponse == "disable")
							    {
							        reason = "Key XE8";
							        return false;
							    }

							    throw new Exception(string.Format("Key XE9,{0}", mailResponse));
							}
						}
				    }
				}
			}
			catch (Exception ex)
			{
				// Each caught failure raises count and sets reason to XE5 with the message. The
				// method then recurses while count is below tryCount, and the nested call
				// overwrites reason.
				++count;
				reason = "Key XE5" + string.Format(",{0}", ex.Message);
                Logger.AppendLine(ex.Message, "General", true);
				if (count < tryCount)
				{
					return OvernetCheckIfRegistered(key, tryCount, count, out reason);
				}
			}

			// Reached only after the last allowed failure. With tryCount 5 and count 0, the fifth
			// exception leaves count at 5 and the recursion stops. Then 5 == 5 returns true, while
			// reason keeps the last XE5 text.
			return count == tryCount;
		}

		/// <summary>
		/// Join the decimal values of the given bytes into a string
		/// </summary>
		/// <param name="hash"></param>
		/// <returns></returns>
		public static string ByteArrToString(byte[] hash)
		{
			var sb = new StringBuilder();
			foreach (var b in hash)
			{
				// Each byte is written in decimal with no separator, so {1, 23, 200} becomes
				// 123200, with one to three digits per byte.
				sb.Append(b.ToString());
			}
			return sb.ToString();
		}

		public static byte[] CreateHash(string key, string mac)
		{
			byte[] keyBytes = Encoding.Unicode.GetBytes(key);
			byte[] saltValueBytes = Encoding.Unicode.GetBytes(mac);

			// If setting Key throws, for example on a key TripleDES rejects as weak, null is
			// returned. Clear in finally runs after the returned key has been read.
			var desCrypto = new TripleDESCryptoServiceProvider();
			try
			{
				desCrypto.Key = CryptDeriveKey(keyBytes);

				return desCrypto.Key;
			}
			catch
			{
				return null;
			}
			finally
			{
				desCrypto.Clear();
			}
		}

		/// <summary>
		/// What PasswordDeriveBytes.CryptDeriveKey("TripleDES", "SHA1", 192, iv) gives on Windows, where
		/// CryptoAPI gets the password alone (no salt): its SHA1 hash, zero-padded to 64 bytes, is hashed
		/// once XORed with 0x36 and once with 0x5C; the first 24 bytes of both hashes, each set to odd
		/// parity, are the key. Mono has no CryptDeriveKey.
		/// </summary>
		private static byte[] CryptDeriveKey(byte[] password)
		{
			using (var sha = SHA1.Create())
			{
				// The 20-byte SHA1 of the password fills the start of a 64-byte buffer, and the
				// other 44 bytes stay zero for both XOR passes.
				var pad = new byte[64];
				Array.Copy(sha.ComputeHash(password), pad, 20);
				byte[] inner = sha.ComputeHash(pad.Select(b => (byte)(b ^ 0x36)).ToArray());
				byte[] outer = sha.ComputeHash(pad.Select(b => (byte)(b ^ 0x5C)).ToArray());
				// The two 20-byte hashes give 40 bytes, and all of inner plus the first 4 bytes of
				// outer are kept. Each byte's low bit is then set so its count of one bits is odd:
				// 0x00 becomes 0x01, while 0x02 stays 0x02.
				return inner.Concat(outer).Take(24)
					.Select(b => (byte)((b & 0xFE) | (Convert.ToString(b >> 1, 2).Count(c => c == '1') + 1) % 2)).ToArray();
			}
		}
		#endregion

		#region Registry Keys
		/// <summary>
		/// Get saved key from registry
		/// </summary>
		public static object RegisteredKey
		{
			get
			{
				// A registry value wins. Only when it is absent is the whole .working file under
				// AppData used, untrimmed. Null is returned when neither exists or the read fails.
				object regKey = Registry.GetValue(string.Format(@"HKEY_CURRENT_USER\SOFTWARE\{0}", Setup.LabelSetup.LabelNameNoSpace), "rK", null);
				if (regKey != null) return regKey;

				if (File.Exists(Path.Combine(Helper.Helper.AppData, ".working")))
				{
					try
					{
						using (var logReader = new StreamReader(Path.Combine(Helper.Helper.AppData, ".working")))
						{
							regKey = logReader.ReadToEnd();
						}
					}
					catch(Exception ex)
					{
					    Logger.AppendLine(ex.Message, "Reg003", true);
					}
				}

				return regKey;
			}
		}

		/// <summary>
		/// Get saved hashkey from registry
		/// </summary>
		public static object RegisteredHash
		{
			get
			{
                // Same lookup order as RegisteredKey, using the rHash value and the .sold file.
                object regKey = Registry.GetValue(string.Format(@"HKEY_CURRENT_USER\SOFTWARE\{0}", Setup.LabelSetup.LabelNameNoSpace), "rHash", null);

				if(regKey != null) return regKey;

				if (File.Exists(Path.Combine(Helper.Helper.AppData, ".sold")))
				{
					try
					{
						using (var logReader = new StreamReader(Path.Combine(Helper.Helper.AppData, ".sold")))
						{
							regKey = logReader.ReadToEnd();
						}
					}
					catch (Exception ex)
					{
					    Logger.AppendLine(ex.Message, "Reg002", true);
					}
				}

				return regKey;
			}
		}
		#endregion

		#region EnableKey

		/// <summary>
		/// Returns true only when the trimmed answer is ok. An exception during the exchange
		/// retries once with secondTry set, and a second failure or any other answer gives false. A
		/// null hash throws before any request is made, so it is never retried.
		/// </summary>
		public static bool EnableKey(string key, bool secondTry)
		{
			string mac = Helper.Helper.GetMacAddress();

			byte[] hash = CreateHash(key, mac);
			if(hash==null)
				throw new Exception("Reg004");
			string hashStr = ByteArrToString(hash);
			
			WebRequest request = WebRequest.Create(Setup.LabelSetup.BackofficeLink);
			
			var machineGuid = Helper.Helper.MySqlEscape(FingerPrint.MachineId);
			// The two optional registry numbers choose one of four request strings. A value that
			// Convert.ToInt32 cannot convert throws here, outside the retry.
			int? extraNum = GetRegisteredHasExtra();
			int? prReLink = GetRegisteredPrReLink();
			string req;

			if (extraNum != null && prReLink != null)
			{
				req = string.Format(
					"mac={0}&encKey={1}&key={2}&l=1035&extraNum={3}&prReLink={4}&mg={5}&c={6}",
					mac, hashStr, key, extraNum, prReLink,
					machineGuid, Helper.Helper.ApplicationVersion);
			}
			else if (extraNum != null)
			{
				req = string.Format(
					"mac={0}&encKey={1}&key={2}&l=1035&extraNum={3}&mg={4}&c={5}",
					mac, hashStr, key, extraNum,
					machineGuid, Helper.Helper.ApplicationVersion);
			}
			else if (prReLink != null)
			{
				req = string.Format(
					"mac={0}&encKey={1}&key={2}&l=1035&prReLink={3}&mg={4}&c={5}",
					mac, hashStr, key, prReLink,
					machineGuid, Helper.Helper.ApplicationVersion);
			}
			else
			{
				req = string.Format(
					"mac={0}&encKey={1}&key={2}&l=1035&mg={3}&c={4}",
					mac, hashStr, key,
					machineGuid, Helper.Helper.ApplicationVersion);
			}

			var byteArray = Encoding.UTF8.GetBytes(req);
			request.Method = "POST";

			request.ContentType = "application/x-www-form-urlencoded";
			request.ContentLength = byteArray.Length;
			try
			{
				Stream dataStream = request.GetRequestStream();
				dataStream.Write(byteArray, 0, byteArray.Length);
				using (var httpResponse = (HttpWebResponse)request.GetResponse())
				{
					dataStream = httpResponse.GetResponseStream();
					using (var streamReader = new StreamReader(dataStream))
					{
						// just read the response
						string response = streamReader.ReadToEnd().Trim();
						dataStream.Close();

						return response == "ok";
					}
				}
			}
			catch
			{
				if (!secondTry)
				{
					return EnableKey(key, true);
				}
				return false;
			}
		}

		private static int? GetRegisteredHasExtra()
		{
			// These values live under CompanyName\LabelName, which is not the LabelNameNoSpace
			// path used for rK and rHash. A missing value gives null.
			var val = Registry.GetValue(string.Format(@"HKEY_CURRENT_USER\SOFTWARE\{0}\{1}", Setup.LabelSetup.CompanyName, Setup.LabelSetup.LabelName), "ExtraNum", null);
			if (val == null)
				return null;

			return Convert.ToInt32(val);
		}

		private static int? GetRegisteredPrReLink()
		{
			var val = Registry.GetValue(string.Format(@"HKEY_CURRENT_USER\SOFTWARE\{0}\{1}", Setup.LabelSetup.CompanyName, Setup.LabelSetup.LabelName), "PrReLink", null);
			if (val == null)
				return null;

			return Convert.ToInt32(val);
		}
		#endregion

		/// <summary>
		/// Return the date when key will be expired
		/// </summary>
		/// <returns></returns>
		public static DateTime ExpirationDate()
		{
			object regKey = RegisteredKey;
			if(regKey==null)
				return DateTime.MinValue;
			WebRequest request = WebRequest.Create(Setup.LabelSetup.BackofficeLink);

			byte[] byteArray = Encoding.UTF8.GetBytes(string.Format("nr={0}&l={1}", regKey, 1035));
			request.Method = "POST";
			request.Timeout = 10 * 1000;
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
							using (StreamReader reader = new StreamReader(stream))
							{
								string mailResponse = reader.ReadToEnd().Trim();

								var dateToDisplay = DateTime.MinValue;
								// When the trimmed answer is not a date, TryParse leaves
								// DateTime.MinValue. So MinValue stands for no stored key, a
								// failed request or an unparsable answer alike.
								DateTime.TryParse(mailResponse, out dateToDisplay);
								return dateToDisplay;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
                Logger.AppendLine(ex.Message, "General", true);
			}

			return DateTime.MinValue;
		}
	}
}
