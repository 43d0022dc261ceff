using System;
using RenreLin.Logging;

namespace RenreLin.TALMENEXService.Pro
{
    /// <summary>
    /// Progress sink that only signals liveness; the reported message is ignored.
    /// </summary>
    public class ProcessProgress : IProgress<string>
    {
        /// <inheritdoc />
        /// <summary>
        ///     This method is fired when a progress event is raised
        /// </summary>
        public void Report(string value)
        {
            // Each report pings the process log to mark the run as alive.
            ProcessLogger.Ping();
        }
    }

}
