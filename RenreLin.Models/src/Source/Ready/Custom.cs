/*
 * Holds the generic per-employee fields: an employee key plus ten free-form strings and five
 * optional dates. Each field has a display name that matches the CoreMap header for the member
 * with the same name. Every field except EmployeeId is tagged Selectable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using RenreLin.Models.Target;

namespace RenreLin.Models.Source.Ready
{
    /// <summary>
    /// Custom string fields
    /// We call them "custom" instead of "extension" due to the lack of extension in the Target API
    /// </summary>
    public class Custom
    {
        /// <summary>
        /// Primary identifier
        /// </summary>
        [Display(Name = "Employee Id", Description = "Employee Id")]
        public string EmployeeId { get; set; }

        /// <summary>
        /// No length or format rule is applied here, so any text, including empty or null, is kept
        /// as given.
        /// </summary>
        [Display(Name = "String Field 1", Description = "String field 1"), Selectable]
        public string StringField1 { get; set; }

        [Display(Name = "String Field 2", Description = "String field 2"), Selectable]
        public string StringField2 { get; set; }

        [Display(Name = "String Field 3", Description = "String field 3"), Selectable]
        public string StringField3 { get; set; }

        [Display(Name = "String Field 4", Description = "String field 4"), Selectable]
        public string StringField4 { get; set; }

        [Display(Name = "String Field 5", Description = "String field 5"), Selectable]
        public string StringField5 { get; set; }

        [Display(Name = "String Field 6", Description = "String field 6"), Selectable]
        public string StringField6 { get; set; }

        [Display(Name = "String Field 7", Description = "String field 7"), Selectable]
        public string StringField7 { get; set; }

        [Display(Name = "String Field 8", Description = "String field 8"), Selectable]
        public string StringField8 { get; set; }

        [Display(Name = "String Field 9", Description = "String field 9"), Selectable]
        public string StringField9 { get; set; }

        [Display(Name = "String Field 10", Description = "String field 10"), Selectable]
        public string StringField10 { get; set; }

        /// <summary>
        /// Nullable so a record can have no date in this field; null means no value, not a default
        /// date.
        /// </summary>
        [Display(Name = "Date Field 1", Description = "Date field 1"), Selectable]
        public DateTime? DateField1 { get; set; }

        [Display(Name = "Date Field 2", Description = "Date field 2"), Selectable]
        public DateTime? DateField2 { get; set; }

        [Display(Name = "Date Field 3", Description = "Date field 3"), Selectable]
        public DateTime? DateField3 { get; set; }

        [Display(Name = "Date Field 4", Description = "Date field 4"), Selectable]
        public DateTime? DateField4 { get; set; }

        /// <summary>
        /// Numbering ends at 5 here and in CoreMap, which maps DateField1 through DateField5 of
        /// Core under these same header names.
        /// </summary>
        [Display(Name = "Date Field 5", Description = "Date field 5"), Selectable]
        public DateTime? DateField5 { get; set; }
    }
}
