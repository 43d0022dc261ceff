/*
 * Divides the byte count by 1024 while the quotient rounds to at least 1, so 1536 gives "1.5KB".
 */
using System;

namespace RenreLin.Models
{
	public static class Helper
	{
		public static string FormatSize(long? bytes)
		{
			string[] suffix = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
			int i = 0;
			decimal size = bytes ?? 0;
			while (Math.Round(size / 1024) >= 1)
			{
				size = size / 1024;
				i++;
			}
			return String.Format("{0:n1}{1}", size, suffix[i]);
		}
	}
}
