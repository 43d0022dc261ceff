/*
 * Turns a byte count into a short size string for APIState.ToString.
 */
using System;

namespace RenreLin.TALMENEXService
{
    public static class Helper
    {
        public static string FormatSize(long? bytes)
        {
            string[] SizeSuffixes = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
            int magnitude = 0;
            decimal size = bytes.Value;
            // Divides while the rounded quotient is at least 1, so 1536 becomes 1.5KB and 600
            // becomes 0.6KB.
            while (Math.Round(size / 1024) >= 1)
            {
                size = size / 1024;
                magnitude++;
            }
            return string.Format("{0:n1}{1}", size, SizeSuffixes[magnitude]);
            
        }
    }

    
}
