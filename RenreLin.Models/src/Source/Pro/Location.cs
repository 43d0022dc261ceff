using RenreLin.Models.Target;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// Represents a work location in ProXL
    /// </summary>
    public class Location
    {
        /// <summary>
        /// Gets or sets the work location code
        /// </summary>
        [Explorable(500, 100)]
        [Selectable]
        [Display(
             Name = "Location Code",
             Description = "Work location code"
             )]
        public string LocationCode { get; set; }

        /// <summary>
        /// Gets or sets the work location description
        /// </summary>
        [Explorable(501, 200, "Location")]
        [Selectable]
        [Display(
             Name = "Description",
             Description = "Work location description"
             )]
        public string Description { get; set; }

        /// <summary>
        /// Gets the work location code and description
        /// </summary>
        [Selectable]
        [Display(
             Name = "Code - Description",
             Description = "Work location code and description"
             )]
        public string CodeDescription => LocationCode + " - " + Description;

        /// <summary>
        /// Gets or sets if the work location is active or not
        /// </summary>
        [Selectable]
        [Display(
             Name = "Is Active",
             Description = "Is the work location active"
             )]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the address line 1
        /// </summary>
        [Selectable]
        [Display(
             Name = "Address Line 1",
             Description = "Work location address line 1"
             )]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Gets or sets the address line 2
        /// </summary>
        [Selectable]
        [Display(
             Name = "Address Line 2",
             Description = "Work location address line 2"
             )]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Gets or sets the address city (i.e. Fairfax, VA)
        /// </summary>
        [Explorable(502, 100, "Location City")]
        [Selectable]
        [Display(
             Name = "City",
             Description = "Work location address city"
             )]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the address state
        /// </summary>
        [Selectable]
        [Display(
             Name = "State",
             Description = "Work location address state"
             )]
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the address zip code
        /// </summary>
        [Selectable]
        [Display(
             Name = "Zip or Postal Code",
             Description = "Work location address zip code"
             )]
        public string ZipOrPostalCode { get; set; }

        /// <summary>
        /// Gets or sets the address country code
        /// </summary>
        [Selectable]
        [Display(
             Name = "Country Code",
             Description = "Work location country code"
             )]
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the work location GL segment
        /// </summary>
        [Selectable]
        [Display(
             Name = "Location GL Segment",
             Description = "Work location GL segment"
             )]
        public string LocationGLSegment { get; set; }
    }
}
