using RenreLin.Models.Target;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// An organization level in ProXL
    /// </summary>
    public class OrgLevel
    {
        /// <summary>
        /// Gets or sets the budget group
        /// </summary>
        [Selectable]
        [Display(
             Name = "Budget Group",
             Description = "Budget group"
             )]
        public string BudgetGroup { get; set; }

        /// <summary>
        /// Gets or sets the org level code
        /// </summary>
        [Selectable]
        [Display(
             Name = "Code",
             Description = "Org level code"
             )]
        public string Code { get; set; }

        /// <summary>
        /// Budgeted full-time equivalent count for the current year. A double, so fractional values
        /// such as 12.5 are kept as sent.
        /// </summary>
        [Selectable]
        [Display(
             Name = "Current Year Budget FTE",
             Description = "The budgeted full-time equivalent headcount for the current year"
             )]
        public double CurrentYearBudgetFTE { get; set; }

        /// <summary>
        /// Budgeted salary figure for the current year. It is a double like the FTE values, and it
        /// is selectable on its own, apart from the FTE figure.
        /// </summary>
        [Selectable]
        [Display(
             Name = "Current Year Budget Salary",
             Description = "The budgeted salaried headcount for the current year"
             )]
        public double CurrentYearBudgetSalary { get; set; }

        /// <summary>
        /// Gets or sets the org level description
        /// </summary>
        [Explorable(100, 250)]
        [Selectable]
        [Display(
             Name = "Description",
             Description = "Org level description"
             )]
        public string Description { get; set; }

        /// <summary>
        /// Gets the org level code and description
        /// </summary>
        [Selectable]
        [Display(
             Name = "Code - Description",
             Description = "Org level code and description"
             )]
        public string CodeDescription => Code + " - " + Description;

        /// <summary>
        /// Gets or sets the GL segment code
        /// </summary>
        [Selectable]
        [Display(
             Name = "GL Segment",
             Description = "General ledger segment code"
             )]
        public string GLSegment { get; set; }

        /// <summary>
        /// Gets or sets if the org level is active or not
        /// </summary>
        [Selectable]
        [Display(
             Name = "Is Active",
             Description = "Is the org level active"
             )]
        public bool IsActive { get; set; }

        /// <summary>
        /// Same meaning as CurrentYearBudgetFTE but for the previous year. Keep the two year pairs
        /// the same type so they can be compared or subtracted directly.
        /// </summary>
        [Selectable]
        [Display(
             Name = "Last Year Budget FTE",
             Description = "The budgeted full-time equivalent headcount for the previous year"
             )]
        public double LastYearBudgetFTE { get; set; }

        /// <summary>
        /// Previous year counterpart of CurrentYearBudgetSalary. It has no Explorable attribute, so
        /// only Description on this class is offered for exploring.
        /// </summary>
        [Selectable]
        [Display(
             Name = "Last Year Budget Salary",
             Description = "The budgeted salaried headcount for the previous year"
             )]
        public double LastYearBudgetSalary { get; set; }

        /// <summary>
        /// Gets or set the org level number
        /// </summary>
        [Selectable]
        [Display(
             Name = "Level",
             Description = "Org level number"
             )]
        public int Level { get; set; }  // no need to explore this property b/c it will always be a number between 1-4

        /// <summary>
        /// Gets or sets the org level description
        /// </summary>
        [Selectable]
        [Display(
             Name = "Level Description",
             Description = "Org level description"
             )]
        public string LevelDescription { get; set; }

        /// <summary>
        /// Gets or sets the reporting category
        /// </summary>
        [Selectable]
        [Display(
             Name = "Reporting Category",
             Description = "Reporting category"
             )]
        public string ReportingCategory { get; set; }
    }

    /// <summary>
    /// A level-1 organization
    /// </summary>
    public class OrgLevel1 : OrgLevel
    {
    }

    /// <summary>
    /// A level-2 organization
    /// </summary>
    public class OrgLevel2 : OrgLevel
    {
    }

    /// <summary>
    /// A level-3 organization
    /// </summary>
    public class OrgLevel3 : OrgLevel
    {
    }

    /// <summary>
    /// A level-4 organization
    /// </summary>
    public class OrgLevel4 : OrgLevel
    {
    }
}
