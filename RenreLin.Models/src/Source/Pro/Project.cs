/*
 * Describes a project as a code, a description and a derived combined label. Each member carries
 * the Selectable and Display attributes that metadata readers use.
 */
using RenreLin.Models.Target;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// CodeDescription joins Code and Description with " - ". For example, Code "P100" and
    /// Description "Migration" give "P100 - Migration". A null part becomes an empty string, so a
    /// null Description yields "P100 - ".
    /// </summary>
    public class Project
    {
        /// <summary>
        /// The project code
        /// </summary>
        [Selectable]
        [Display(
             Name = "Code",
             Description = "Project code"
             )]
        public string Code { get; set; }

        /// <summary>
        /// The project name
        /// </summary>
        [Selectable]
        [Display(
             Name = "Description",
             Description = "Project description"
             )]
        public string Description { get; set; }

        /// <summary>
        /// The project code and name
        /// </summary>
        [Selectable]
        [Display(
             Name = "Code - Description",
             Description = "Project code and description"
             )]
        public string CodeDescription => Code + " - " + Description;
    }
}
