using System;

namespace RenreLin.Models
{
	public static class Helper
	{
		public static string FormatSize(long? bytes)
		{
			string[] suffix = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
			int i = 0;
			decimal dblSByte = bytes ?? 0;
			while (Math.Round(dblSByte / 1024) >= 1)
			{
				dblSByte = dblSByte / 1024;
				i++;
			}
			return String.Format("{0:n1}{1}", dblSByte, suffix[i]);
		}
	}
}
