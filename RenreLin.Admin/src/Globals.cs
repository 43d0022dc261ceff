using System.Collections.Generic;
using RenreLin.Models;

namespace RenreLin.Admin
{
    /// <summary>
    /// What the screens share: the environment being edited and the sample records its expressions
    /// are checked against.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// The environment selected in the main window; the screens edit it in place.
        /// </summary>
        public static Environment Environment { get; set; }

        /// <summary>
        /// A sample employee of the environment's source and target, for checking expressions.
        /// </summary>
        public static Employee Employee { get; set; }

        /// <summary>
        /// A sample process, for checking the OnComplete notification expressions.
        /// </summary>
        public static Models.ProcessLogging.Process Process { get; set; }

        /// <summary>
        /// The platform config fields read from TALMENEX Pro; null when none could be read.
        /// </summary>
        public static List<Field> PlatformConfigFields { get; set; }
    }
}
