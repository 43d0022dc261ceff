/*
 * Entry point: registers a license with the Z.Expressions library, sets up visual styles, then
 * runs the Admin form as the main window.
 */
using System;
using System.Windows.Forms;

namespace RenreLin.Admin
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Z.Expressions.EvalManager.AddLicense("[LICENSE_NAME]", "[LICENSE_KEY]");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Admin());
        }
    }
}
