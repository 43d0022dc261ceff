/*
 * Describes one license-expiry reminder rule by its code, with an enabled flag, send history and a
 * recipient.
 */
using System;
using Newtonsoft.Json;

namespace RenreLin.Models{
	public class LicenseExpiryReminder
	{
		public string Code { get; set; }
		public string Description
		{
			get
			{
				switch (this.Code)
				{
					case "90DaysBefore":
						return "90 days before expiration";
					case "60DaysBefore":
						return "60 days before expiration";
					case "30DaysBefore":
						return "30 days before expiration";
					case "7DaysBefore":
						return "7 days before expiration";
					case "1DayBefore":
						return "1 day before expiration";
					case "EveryXDaysAfter":
						// Days is inserted as given, so Days "14" reads "Every 14 days after
						// expiration"; a null Days leaves a double space.
						return "Every " + this.Days + " days after expiration";
					default:
						// Unknown codes, including null, have no description.
						return null;
				}
			}
		}
		public string Days { get; set; }
		public bool Enabled { get; set; }
		public DateTime? SentOn { get; set; }
		public int SendCounter { get; set; }
		public string SendTo { get; set; }
		public LicenseExpiryReminder(string code)
		{
			this.Code = code;
		}
		public LicenseExpiryReminder() { }
	}
}
