/*
 * Declares what a sync reads from a source: a cancellable async read of the employees, a list of
 * employee numbers to fill, a get-only success flag, and, for each platform-config record type, a
 * list plus one single record of that type. Only the cancellation members and the number list are
 * settable. Every record member is get-only, so callers consume whatever the implementation fills.
 */
using RenreLin.Models;
using RenreLin.Models.Source.Pro.PlatformConfig;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace RenreLin.IService
{
    /// <summary>
    /// Reads the employees of a TALMENEX source (Pro, Ready or Onboarding).
    /// </summary>
    public interface ISourceReaderService
    {
        CancellationTokenSource CancellationTokenSource { get; set; }
        CancellationToken CancellationToken { get; set; }
        List<string> EmployeesNumbersToFill { get; set; }
        /// <summary>
        /// Get-only, so only the implementation decides when the reads count as successful; callers
        /// can only read it.
        /// </summary>
        bool AllSourceCallsSuccessful { get; }
        Task<List<RenreLin.Models.Employee>> GetEmployeesAsync(bool showProgress);

        // Platform-config records read with the employees, and the empty record used when an
        // employee has none.
        List<Person> PlatformConfigPeople { get; }
        Person PlatformConfigPerson { get; }
        List<Employment> PlatformConfigEmployments { get; }
        Employment PlatformConfigEmployment { get; }
        /// <summary>
        /// Fully qualified here and on GetEmployeesAsync because both imported namespaces hold an
        /// Employee type, and a bare name would be ambiguous.
        /// </summary>
        List<RenreLin.Models.Source.Pro.PlatformConfig.Employee> PlatformConfigEmployees { get; }
        RenreLin.Models.Source.Pro.PlatformConfig.Employee PlatformConfigEmployee { get; }
        List<Job> PlatformConfigJobs { get; }
        Job PlatformConfigJob { get; }
        List<Location> PlatformConfigLocations { get; }
        Location PlatformConfigLocation { get; }
        List<OrgLevel1> PlatformConfigOrg1Levels { get; }
        OrgLevel1 PlatformConfigOrgLevel1 { get; }
        List<OrgLevel2> PlatformConfigOrg2Levels { get; }
        OrgLevel2 PlatformConfigOrgLevel2 { get; }
        List<OrgLevel3> PlatformConfigOrg3Levels { get; }
        OrgLevel3 PlatformConfigOrgLevel3 { get; }
        List<OrgLevel4> PlatformConfigOrg4Levels { get; }
        OrgLevel4 PlatformConfigOrgLevel4 { get; }
        List<Address> PlatformConfigAddresses { get; }
        Address PlatformConfigAddress { get; }
        List<InternationalEmployee> PlatformConfigInternationalEmployees { get; }
        InternationalEmployee PlatformConfigInternationalEmployee { get; }
    }
}
