/*
 * Holds the product configuration returned by the server and written to the encrypted cache, with
 * each field bound to a short JSON name.
 */
using System;
using Newtonsoft.Json;

namespace Bo
{
	[JsonObject]
	public class OnlineConfiguration
	{
		[JsonProperty(PropertyName="d")]
		public bool DelayTrialPopup;
		[JsonProperty(PropertyName="dd")]
		public int DelayTrialPopupByDays;
		[JsonProperty(PropertyName="tdw")]
		public int TrialWillLastDays;
		[JsonProperty(PropertyName="t")]
		public bool Trialenabled;
		[JsonProperty(PropertyName = "bl")]
		public string BuyLink;
		[JsonProperty(PropertyName = "au")]
		public string AboutUs;
		[JsonProperty(PropertyName = "s")]
		public string Support;
		[JsonProperty(PropertyName = "main")]
		public string MainProductPage;
		[JsonProperty(PropertyName = "a")]
		public string Linkafterinstall;
		[JsonProperty(PropertyName = "u")]
		public string Linkafteruninstall;
		[JsonProperty(PropertyName = "r")]
		public string RenewLink;
		[JsonProperty(PropertyName = "spt")]
		public DateTime? SplashPopupTime;
		[JsonProperty(PropertyName = "ss")]
		private bool _showSplash;
		/// <summary>
		/// Gives false unless SplashPopupTime is set with a year after 1900, whatever the stored
		/// flag says. A time in 1900 itself, for example, yields false.
		/// </summary>
		public bool ShowSplash
		{
			get
			{
				if(SplashPopupTime==null || SplashPopupTime.Value.Year<=1900)
					return false;
				return _showSplash;
			}
			set { _showSplash = value; }
		}

		[JsonProperty(PropertyName = "f")]
		public bool ForceUpdate;
		[JsonProperty(PropertyName = "phNum")]
		public string PhoneNum;
		/// <summary>
		/// Kept as a string and copied unchanged to Global.WillExpireDays.
		/// </summary>
		[JsonProperty(PropertyName = "wExp")]
		public string WillExpireDays;
		/// <summary>
		/// Backoffice discards a deserialized configuration whose flag is false.
		/// </summary>
		[JsonProperty(PropertyName = "s_check")]
		public bool JsonSuccess;
        [JsonProperty(PropertyName = "main_text")]
        public string MainProductPageText;
	}
}
