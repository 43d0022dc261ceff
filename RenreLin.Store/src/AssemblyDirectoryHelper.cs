/*
 * Finds the folder holding the running assembly by turning its CodeBase URI into an unescaped
 * local path and returning that path's directory.
 */
using System;
using System.IO;

namespace RenreLin.Store
{
    public static class AssemblyDirectoryHelper
    {
        public static string GetAssemblyDirectory()
        {
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string dirpath = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(dirpath);
        }
    }
}
