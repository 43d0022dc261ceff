/*
 * Records the timing and outcome of one named API call. The constructor stamps the start time and
 * End stamps the end time. Callers set the remaining properties and can add up response sizes
 * through AddContentLength.
 */
using System;
namespace RenreLin.TALMENEXService
{
    public class APIState
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public bool Success { get; set; }
        public int Count { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public long? ContentLength { get; set; }
        public string Error { get; set; }
        public double TotalSeconds
        {
            get
            {

                // Gives a meaningful duration only after End has set EndTime.
                TimeSpan Duration = EndTime.Subtract(StartTime);
                return Duration.TotalSeconds;
            }
        }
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
            if (this.ContentLength.HasValue)
                return $"{this.Name} API, Url = {this.Url}, Success = {this.Success}, Size = {Helper.FormatSize(this.ContentLength)}, Count = {this.Count:n}, Total Seconds = {this.TotalSeconds:N2}";
            else
                return $"{this.Name} API, Url = {this.Url}, Success = {this.Success}, Total Seconds = {this.TotalSeconds:N2}";
        }

        public void AddContentLength(long? contentLength)
        {
            // A null length is ignored. The first real length starts the total at 0, because
            // adding to a null long? keeps it null. For example, null, then 100, then 50 gives
            // 150.
            if(contentLength.HasValue)
            {
                if (!ContentLength.HasValue)
                    ContentLength = 0;
            }

            if (contentLength.HasValue)
                ContentLength += contentLength;
            
        }
    }
}
