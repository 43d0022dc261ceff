using System;
using System.Reflection;
using System.Windows.Forms;
using RenreLin.Store;

namespace RenreLin.Tests
{
    /// <summary>
    /// What the Admin tests share: reading a form's controls, opening the main window, and acting on a
    /// dialog once its own modal loop runs.
    /// </summary>
    static class AdminForms
    {
        /// <summary>
        /// A private field (control) of a form.
        /// </summary>
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// The main window, shown on the environment, as for a user who last worked on it.
        /// </summary>
        public static Admin.Admin Open(int environmentId)
        {
            RegistryService.SetCurrentEnvironment(environmentId);
            var admin = new Admin.Admin();
            admin.Show();
            Application.DoEvents();
            return admin;
        }

        /// <summary>
        /// Runs the action on the form's thread after the current event; true, for use as an answer.
        /// </summary>
        public static bool Later(Form form, Action action)
        {
            form.BeginInvoke(action);
            return true;
        }
    }
}
