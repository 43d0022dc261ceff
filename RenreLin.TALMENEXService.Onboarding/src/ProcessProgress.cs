/*
 * Progress sink that discards every reported string and only calls ProcessLogger.Ping.
 */
using RenreLin.Logging;
using System;

namespace RenreLin.TALMENEXService.Onboarding
{
    public class ProcessProgress : IProgress<string>
    {
        public void Report(string value)
        {
            ProcessLogger.Ping();
        }
    }
}
