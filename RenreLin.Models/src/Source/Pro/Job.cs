using RenreLin.Models.Target;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// Represents a job in ProXL
    /// </summary>
    public class Job
    {
        /// <summary>
        /// Gets or sets the job code (i.e. 10000)
        /// </summary>
        [Selectable]
        [Display(
             Name = "Job Code",
             Description = "Job code"
             )]
        public string JobCode { get; set; }

        /// <summary>
        /// Gets or sets the country code (i.e. USA)
        /// </summary>
        [Selectable]
        [Display(
             Name = "Country Code",
             Description = "Country code (3 character code)"
             )]
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the title (i.e. Enterprise Performance Manager)
        /// Virtually identical to the ShortTitle property
        /// </summary>
        [Display(
             Name = "Title",
             Description = "Short description of the job title"
             )]
        public string Title { get; set; }

        /// <summary>
        /// Gets the short title of the job
        /// Virtually identical to the Title property
        /// </summary>
        [Selectable]
        [Display(
             Name = "Short Title",
             Description = "Short job title"
             )]
        public string ShortTitle => Title;

        /// <summary>
        /// Gets the job code and short title as one string (i.e. 1000 - Enterprise Performance Manager)
        /// </summary>
        [Selectable]
        [Display(
             Name = "Job Code - Short Title",
             Description = "Job code and short job title"
             )]
        public string JobCodeTitle => JobCode + " - " + Title;

        /// <summary>
        /// Gets the job code and long title as one string (i.e. 10000 - Enterprise Performance Manager)
        /// </summary>
        [Selectable]
        [Display(
             Name = "Job Code - Long Title",
             Description = "Job code and long job title"
             )]
        public string JobCodeLongTitle => JobCode + " - " + LongTitle;

        /// <summary>
        /// Gets or sets if the job is active or not
        /// </summary>
        [Selectable]
        [Display(
             Name = "Is Active",
             Description = "Is the job ative (Y/N)"
             )]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the job family code
        /// </summary>
        [Selectable]
        [Display(
             Name = "Job Family Code",
             Description = "Job family code"
             )]
        public string JobFamilyCode { get; set; }

        /// <summary>
        /// Gets or sets the long description (i.e. Enterprise Performance Manager Founded In 2010)
        /// Virtually identical to the LongTitle property
        /// </summary>
        [Display(
             Name = "Long Description",
             Description = "Long description of the job title"
             )]
        public string LongDescription { get; set; }

        /// <summary>
        /// Gets the long title of the job 
        /// Virtually identical to the LongDescription property
        /// </summary>
        [Selectable]
        [Display(
             Name = "Long Title",
             Description = "Long job title"
             )]
        public string LongTitle => LongDescription;

        /// <summary>
        /// Gets or sets the job EEO category
        /// </summary>
        [Selectable]
        [Display(
             Name = "Job EEO Category",
             Description = "EEO-1 job category"
             )]
        public string JobEEOCategory { get; set; }

        /// <summary>
        /// Gets or sets the job group
        /// </summary>
        [Selectable]
        [Display(
             Name = "Job Group",
             Description = "EEO-1 job group"
             )]
        public string JobGroup { get; set; }

        /// <summary>
        /// Gets or sets the FLSA type for the job (E, N)
        /// </summary>
        [Selectable]
        [Display(
             Name = "FLSA Type Code",
             Description = "FLSA category. (E) Exempt, (N) Non-exempt"
             )]
        public string FLSATypeCode { get; set; }
    }
}
