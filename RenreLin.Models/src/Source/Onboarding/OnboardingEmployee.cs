/*
 * Holds one onboarding employee record as settable properties, with nested objects for contact
 * details, job, compensation, mentor, owner and provisioning. Its nullable dates stay null when
 * unset. ToString gives a readable name when contact data is present, and Provisioning pairs the
 * items to provision with the summary email recipients.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Onboarding
{
    #region models
    public class OnboardingEmployee
    {

        public string identityUserId { get; set; }

        public string externalUserId { get; set; }

        public string employeeNumber { get; set; }

        public string id { get; set; }

        public string talmenexProStatus { get; set; }

        public string referenceId { get; set; }

        public DateTime? createdAt { get; set; }

        public DateTime? updatedAt { get; set; }

        public string onboardingStatus { get; set; }

        public string personalMessage { get; set; }

        public ContactInformation contactInformation { get; set; }

        public Job job { get; set; }

        public Compensation compensation { get; set; }

        public Mentor mentor { get; set; }

        public OnboardingOwner onboardingOwner { get; set; }

        public SentToProcessHireDate sentToProcessHireDate { get; set; }

        public LaunchedOn launchedOn { get; set; }

        public DateTime? hireDate { get; set; }

        public DateTime? orientationDate { get; set; }

        public DateTime? startDate { get; set; }

        public IList<OrganizationLevel> organizationLevels { get; set; }

        public Provisioning provisioning { get; set; }

        public string pastStartDateReason { get; set; }

        /// <summary>
        /// Returns the first and last name joined by a space when a name object exists. Otherwise
        /// it falls back to object's default, which is the full type name.
        /// </summary>
        public override string ToString()
        {
            if (contactInformation != null && contactInformation.name != null)
            {
                // A null first or last part concatenates as an empty string, so with first null
                // and last "X" the result is " X". The checks above already rule out a null
                // contactInformation or name here.
                return contactInformation?.name?.first + " " + contactInformation?.name?.last;
            }
            return base.ToString();
        }
    }

    public class Provisioning
    {
        public IList<ProvisioningItem> provisioningItems { get; set; }

        public IList<string> summaryEmailRecipients { get; set; }
    }
    #endregion
}
