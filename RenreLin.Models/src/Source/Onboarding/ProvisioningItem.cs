/*
 * Holds one provisioning entry as five independent string properties. Each Display attribute
 * supplies the label shown wherever that metadata is read, and nothing here validates, requires or
 * links the values.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Onboarding
{
    public class ProvisioningItem
    {
        [Display(
              Name = "ID"
              )]
        public string Id { get; set; }

        [Display(
              Name = "Name"
              )]
        public string Name { get; set; }

        [Display(
              Name = "Recipient"
              )]
        public string Recipient { get; set; }

        [Display(
              Name = "Selected option"
              )]
        public string SelectedOption { get; set; }

        [Display(
              Name = "Comments"
              )]
        public string Comments { get; set; }
    }
}
