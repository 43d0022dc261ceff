using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// Base class for code and description lookup entities in ProXL
    /// </summary>
    public class CodeTable
    {
        /// <summary>
        /// The type of code
        /// </summary>
        [Display(
             Name = "Type"
             )]
        public string Type { get; set; }

        /// <summary>
        /// The code
        /// </summary>
        [Display(
             Name = "Code"
             )]
        public string Code { get; set; }

        /// <summary>
        /// The code descrription
        /// </summary>
        [Display(
             Name = "Description"
             )]
        public string Description { get; set; }

        /// <summary>
        /// Concatenates the Code and Value using " - " as the seperater
        /// </summary>
        public string CodeDescription => Code + " - " + Description;
    }

    /// <summary>
    /// Represents valid employee type codes in ProXL
    /// </summary>
    public class EmployeeType : CodeTable
    {
    }

    /// <summary>
    /// Represents valid employee state codes in ProXL
    /// </summary>
    public class EmployeeState : CodeTable
    {
    }

    /// <summary>
    /// Represents valid employee work schedule codes in ProXL
    /// </summary>
    public class FullTimeOrPartTimeCode : CodeTable
    {
    }

    /// <summary>
    /// Represents valid earnings group codes in ProXL
    /// </summary>
    public class EarningsGroup : CodeTable
    {
    }

    /// <summary>
    /// Represents valid job group codes in ProXL
    /// </summary>
    public class JobGroup : CodeTable
    {
    }

    /// <summary>
    /// Represents valid termination reason codes in ProXL
    /// </summary>
    public class TermReason : CodeTable
    {
    }

    /// <summary>
    /// Represents valid pay groups in ProXL
    /// </summary>
    public class PayGroups : CodeTable
    {
    }

    /// <summary>
    /// Represents valid Salary or Houlry codes in ProXL
    /// </summary>
    public class SalaryOrHourly : CodeTable
    {
    }
}
