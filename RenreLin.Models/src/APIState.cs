/*
 * Records one timed API call. The constructor stamps the start and End stamps the finish, and
 * Duration, TotalSeconds and ToString read from those two stamps, so End must run before the
 * timings mean anything.
 */
using System;

namespace RenreLin.Models{
	public class APIState
	{
		public string Name { get; set; }
		public string Url { get; set; }
		public string UrlWithoutParams => Url.Split('?')[0];
		public bool Success { get; set; }
		public int Count { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime? EndTime { get; set; }
		public long? ContentLength { get; set; }
		public string Error { get; set; }
		public TimeSpan? Duration => EndTime - StartTime;
		/// <summary>
		/// Returns -1 while End has not run, which tells an unfinished call apart from a
		/// zero-length one.
		/// </summary>
		public double TotalSeconds => EndTime == null ? -1 : (EndTime.Value - StartTime).TotalSeconds;
		public double Retries { get; set; }
		public APIState(string name)
		{
			this.Name = name;
			this.StartTime = DateTime.Now;
		}
		public void End()
		{
			this.EndTime = DateTime.Now;
		}
		public override string ToString()
		{
			return ContentLength.HasValue ? $"{this.Name} API, Url = {this.Url}, Success = {this.Success}, Size = {Helper.FormatSize(this.ContentLength)}, RecordCount = {this.Count:n}, Total Seconds = {this.TotalSeconds:N2}" : $"{this.Name} API, Url = {this.Url}, Success = {this.Success}, Total Seconds = {this.TotalSeconds:N2}";
		}
		public void AddContentLength(long? contentLength)
		{
			// The first non-null length turns a null total into 0 before adding; null input leaves
			// the total unchanged.
			if (contentLength != null && ContentLength == null)
				ContentLength = 0;
			if(contentLength != null && ContentLength != null)
				ContentLength += contentLength;
		}
	}
}
