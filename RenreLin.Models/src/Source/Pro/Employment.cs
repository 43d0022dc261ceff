/*
 * Holds one employee's employment record as a flat set of properties exposed through IEmployment.
 * Most properties are plain stored values with no checks on set. A smaller group is computed on
 * every read: true/false and text status taken from EmployeeStatusCode, read-only aliases that
 * return another property unchanged, day counts measured from DateTime.Now, and the supervisor
 * email taken from the linked Supervisor object. Every property carries a Display name and
 * description, nearly all carry Selectable, and some also carry Explorable with numeric arguments.
 */
using RenreLin.Models.Target;
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreLin.Models.Source.Pro
{
    /// <summary>
    /// Has no constructor or methods, so properties can be set in any order. Computed properties
    /// always reflect the stored values at the moment they are read.
    /// </summary>
    public class Employment : IEmployment
    {
        /// <summary>
        /// Stored flag, independent of the direct-report counts below. Nothing here sets it from
        /// ActiveDirectReports, so an employee with reports can still read false.
        /// </summary>
        [Selectable]
        [Display(Name = "Is Supervisor", Description = "Is the employee a supervisor or a manager")]
        public bool IsSupervisor { get; set; }

        /// <summary>
        /// The three report counts are separate stored ints that default to 0. They are not derived
        /// from each other or from IsSupervisor, and any total must be summed by the caller.
        /// </summary>
        [Selectable]
        [Display(Name = "Active Direct Reports", Description = "How many Active employees report to this supervisor")]
        public int ActiveDirectReports { get; set; }

        [Selectable]
        [Display(Name = "On Leave Direct Reports", Description = "How many On Leave employees report to this supervisor")]
        public int OnLeaveDirectReports { get; set; }

        [Selectable]
        [Display(Name = "Terminated Direct Reports", Description = "How many Terminated employees report to this supervisor")]
        public int TerminatedDirectReports { get; set; }

        /// <summary>
        /// Read-only alias of IsSupervisor with no setter, so it changes only when IsSupervisor is
        /// set. Both share the same description text.
        /// </summary>
        [Selectable]
        [Display(Name = "Is Manager", Description = "Is the employee a supervisor or a manager")]
        public bool IsManager { get { return IsSupervisor; } }

        /// <summary>
        /// The status checks use ordinal, case-sensitive string equality on EmployeeStatusCode, so
        /// "a", " A" or null all give false. At most one of IsActive, IsTerminated and IsOnLeave is
        /// true, and all three are false for any other code.
        /// </summary>
        [Selectable]
        [Display(Name = "Is Active", Description = "Is the employee active")]
        public bool IsActive { get { return EmployeeStatusCode == "A"; } }

        [Selectable]
        [Display(Name = "Is Terminated", Description = "Is the employee terminated")]
        public bool IsTerminated { get { return EmployeeStatusCode == "T"; } }

        [Selectable]
        [Display(Name = "Is On Leave", Description = "Is the employee on leave")]
        public bool IsOnLeave { get { return EmployeeStatusCode == "L"; } }

        /// <summary>
        /// CompanyID, CompanyCode and CompanyName are stored separately; none is looked up from or
        /// checked against another.
        /// </summary>
        [Explorable(30, 100)]
        [Selectable]
        [Display(Name = "Company ID", Description = "Company ID")]
        public string CompanyID { get; set; }

        [Explorable(31, 100)]
        [Selectable]
        [Display(Name = "Company Code", Description = "Company code")]
        public string CompanyCode { get; set; }

        [Explorable(32, 200)]
        [Selectable]
        [Display(Name = "Company Name", Description = "Company name")]
        public string CompanyName { get; set; }

        /// <summary>
        /// EmployeeId and EmployeeNumber are separate stored strings; neither is copied into the
        /// other.
        /// </summary>
        [Explorable(100, 150)]
        [Selectable]
        [Display(Name = "Employee Id", Description = "Employee Id")]
        public string EmployeeId { get; set; }

        [Selectable]
        [Display(Name = "Job Description", Description = "Job description")]
        public string JobDescription { get; set; }

        [Selectable]
        [Display(Name = "Pay Group Description", Description = "Job group description")]
        public string PayGroupDescription { get; set; }

        /// <summary>
        /// Backing value for the JobCode alias below.
        /// </summary>
        [Selectable]
        [Display(Name = "Primary Job Code", Description = "Primary job code")]
        public string PrimaryJobCode { get; set; }

        /// <summary>
        /// Returns PrimaryJobCode unchanged and has no setter. Its first Explorable argument, 22,
        /// is the same as the one on JobTitle.
        /// </summary>
        [Explorable(22, 100)]
        [Selectable]
        [Display(Name = "Job Code", Description = "Primary job code")]
        public string JobCode { get { return PrimaryJobCode; } }

        /// <summary>
        /// The four org level codes are independent strings; nothing requires a lower level to be
        /// set only when the level above it is.
        /// </summary>
        [Explorable(100, 100)]
        [Selectable]
        [Display(Name = "Org Level 1 Code", Description = "Org level 1 code")]
        public string OrgLevel1Code { get; set; }

        [Explorable(200, 100)]
        [Selectable]
        [Display(Name = "Org Level 2 Code", Description = "Org level 2 code")]
        public string OrgLevel2Code { get; set; }

        [Explorable(300, 100)]
        [Selectable]
        [Display(Name = "Org Level 3 Code", Description = "Org level 3 code")]
        public string OrgLevel3Code { get; set; }

        [Explorable(400, 100)]
        [Selectable]
        [Display(Name = "Org Level 4 Code", Description = "Org level 4 code")]
        public string OrgLevel4Code { get; set; }

        /// <summary>
        /// Nullable. Null means no date and makes OriginalHireDate's DaysSince property return null
        /// instead of a number.
        /// </summary>
        [Explorable(800, 150)]
        [Selectable]
        [Display(Name = "Original Hire Date", Description = "Original hire date")]
        public DateTime? OriginalHireDate { get; set; }

        /// <summary>
        /// Recomputed on every read as DateTime.Now minus the stored date, in fractional days, so
        /// two reads differ slightly. A date 10 days and 12 hours before now gives 10.5, and a
        /// future date gives a negative number. The null check must come first because .Value on a
        /// null TimeSpan? would throw. DateTime subtraction uses raw ticks and ignores Kind, so a
        /// UTC date compared against local Now is off by the local offset.
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Original Hire Date", Description = "Days since original hire date")]
        public double? DaysSinceOriginalHireDate { get { return OriginalHireDate == null ? (double?)null : (DateTime.Now - OriginalHireDate).Value.TotalDays; } }

        [Explorable(801, 150)]
        [Selectable]
        [Display(Name = "Last Hire Date", Description = "Last hire date")]
        public DateTime? LastHireDate { get; set; }

        /// <summary>
        /// Same calculation using LastHireDate. When LastHireDate is later than OriginalHireDate,
        /// this value is smaller by the gap between the two dates.
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Last Hire Date", Description = "Days since last hire date")]
        public double? DaysSinceLastHireDate { get { return LastHireDate == null ? (double?)null : (DateTime.Now - LastHireDate).Value.TotalDays; } }

        /// <summary>
        /// Stored as raw code text; the F/P in the description is neither enforced nor mapped here.
        /// This property and EmployeeTypeCode are the only ones whose Explorable attribute also
        /// passes a label string.
        /// </summary>
        [Explorable(701, 100, "Full Time or Part Time")]
        [Selectable]
        [Display(Name = "Full Time or Part Time Code", Description = "Full time or part time (F/P)")]
        public string FullTimeOrPartTimeCode { get; set; }

        [Selectable]
        [Display(Name = "Primary Work Location Code", Description = "Primary work location code")]
        public string PrimaryWorkLocationCode { get; set; }

        /// <summary>
        /// Read-only alias of PrimaryWorkLocationCode; set the primary property to change it.
        /// </summary>
        [Selectable]
        [Display(Name = "Work Location Code", Description = "Primary work location code")]
        public string WorkLocationCode { get { return PrimaryWorkLocationCode; } }

        [Selectable]
        [Display(Name = "Language Code", Description = "Language code")]
        public string LanguageCode { get; set; }

        [Selectable]
        [Display(Name = "Primary Project Code", Description = "Primary project code")]
        public string PrimaryProjectCode { get; set; }

        /// <summary>
        /// Read-only alias of PrimaryProjectCode, with the same rule as WorkLocationCode.
        /// </summary>
        [Selectable]
        [Display(Name = "Project Code", Description = "Primary project code")]
        public string ProjectCode { get { return PrimaryProjectCode; } }

        /// <summary>
        /// Number, extension and country are stored as separate strings, and nothing here combines
        /// or formats them.
        /// </summary>
        [Selectable]
        [Display(Name = "Work Phone Number", Description = "Work phone number")]
        public string WorkPhoneNumber { get; set; }

        [Selectable]
        [Display(Name = "Work Phone Extension", Description = "Work phone extension")]
        public string WorkPhoneExtension { get; set; }

        [Selectable]
        [Display(Name = "Work Phone Country", Description = "Work phone country")]
        public string WorkPhoneCountry { get; set; }

        /// <summary>
        /// Stored independently of PrimaryJobCode, so changing the job code does not move this
        /// date.
        /// </summary>
        [Explorable(802, 150)]
        [Selectable]
        [Display(Name = "Date In Job", Description = "The most recent effective date of the last job code change")]
        public DateTime? DateInJob { get; set; }

        /// <summary>
        /// Same Now-minus-date calculation, in fractional days, as the other DaysSince properties;
        /// null when DateInJob is null.
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Date In Job", Description = "Days since date in job")]
        public double? DaysSinceDateInJob { get { return DateInJob == null ? (double?)null : (DateTime.Now - DateInJob).Value.TotalDays; } }

        [Selectable]
        [Display(Name = "Date Last Worked", Description = "Last day of work")]
        public DateTime? DateLastWorked { get; set; }

        /// <summary>
        /// Same pattern for DateLastWorked. It can be fractional or negative, and it is null when
        /// no date is stored.
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Date Last Worked", Description = "Days since date last worked")]
        public double? DaysSinceDateLastWorked { get { return DateLastWorked == null ? (double?)null : (DateTime.Now - DateLastWorked).Value.TotalDays; } }

        /// <summary>
        /// This date and DateOfSeniority are stored only; unlike the hire and job dates, they have
        /// no DaysSince counterpart.
        /// </summary>
        [Selectable]
        [Display(Name = "Date of Benefit Seniority", Description = "The date the employee became eligible for benefits")]
        public DateTime? DateOfBenefitSeniority { get; set; }

        [Selectable]
        [Display(Name = "Date of Seniority", Description = "The seniority date within the component company, used to drive PTO and other accruals")]
        public DateTime? DateOfSeniority { get; set; }

        [Selectable]
        [Display(Name = "Deduction Group Code", Description = "Deduction group code")]
        public string DeductionGroupCode { get; set; }

        [Selectable]
        [Display(Name = "Earning Group Code", Description = "Earning group code")]
        public string EarningGroupCode { get; set; }

        /// <summary>
        /// Raw code text; the REG/TMP/INT/CON values in the description are not validated.
        /// </summary>
        [Explorable(700, 100, "Employee Type")]
        [Selectable]
        [Display(Name = "Employee Type Code", Description = "Employee Type code (REG/TMP/INT/CON)")]
        public string EmployeeTypeCode { get; set; }

        /// <summary>
        /// Single source for IsActive, IsTerminated, IsOnLeave and EmployeeStatus, so changing it
        /// changes all four on their next read.
        /// </summary>
        [Explorable(10, 100)]
        [Selectable]
        [Display(Name = "Employee Status Code", Description = "Employee status code (A/T/L)")]
        public string EmployeeStatusCode { get; set; }

        /// <summary>
        /// Maps A, T and L to Active, Terminated and Leave. Any other code, including null or
        /// lowercase, is returned as it stands, so "X" reads back as "X". The setter is empty, so
        /// assigned values are discarded and the property always follows EmployeeStatusCode.
        /// </summary>
        [Explorable(11, 120)]
        [Selectable]
        [Display(Name = "Employee Status", Description = "Employee status")]
        public string EmployeeStatus { get { return EmployeeStatusCode == "A" ? "Active" : EmployeeStatusCode == "T" ? "Terminated" : EmployeeStatusCode == "L" ? "Leave" : EmployeeStatusCode; } set { } }

        [Selectable]
        [Display(Name = "Employee Number", Description = "Employee number (aka Employee ID or badge number)")]
        public string EmployeeNumber { get; set; }

        [Selectable]
        [Display(Name = "Job Change Reason Code", Description = "Job change reason")]
        public string JobChangeReasonCode { get; set; }

        /// <summary>
        /// Has Explorable but no Selectable. AlternateJobTitle below exposes the same value as a
        /// Selectable, read-only property.
        /// </summary>
        [Explorable(22, 200)]
        [Display(Name = "Job Title", Description = "Employee alternate job title")]
        public string JobTitle { get; set; }

        /// <summary>
        /// Returns JobTitle unchanged and has no setter.
        /// </summary>
        [Selectable]
        [Display(Name = "Alternate Job Title", Description = "Employee alternate job title")]
        public string AlternateJobTitle { get { return JobTitle; } }

        [Selectable]
        [Display(Name = "Leave Reason Code", Description = "Leave of absence leave reason (LOA)")]
        public string LeaveReasonCode { get; set; }

        /// <summary>
        /// Linked Employee object with only a Display attribute. It is not filled from, or checked
        /// against, SupervisorID, the supervisor name fields or SupervisorEmployeeNumber. Those are
        /// stored separately and can disagree with it.
        /// </summary>
        [Display(Name = "Supervisor", Description = "Supervisor/manager employment object")]
        public Employee Supervisor { get; set; }

        /// <summary>
        /// Stored string, unrelated to the Supervisor object above.
        /// </summary>
        [Explorable(603, 100)]
        [Selectable]
        [Display(Name = "Supervisor ID", Description = "Supervisor/manager employee ID")]
        public string SupervisorID { get; set; }

        [Explorable(601, 150)]
        [Selectable]
        [Display(Name = "Supervisor First Name", Description = "Supervisor first name")]
        public string SupervisorFirstName { get; set; }

        [Explorable(602, 150)]
        [Selectable]
        [Display(Name = "Supervisor Last Name", Description = "Supervisor last name")]
        public string SupervisorLastName { get; set; }

        /// <summary>
        /// Returns null when Supervisor is null. The ?. guards only Supervisor: when a Supervisor
        /// is set, its Person is dereferenced directly.
        /// </summary>
        [Selectable]
        [Display(Name = "Supervisor Email Address", Description = "Supervisor email address")]
        public string SupervisorEmailAddress { get { return Supervisor?.Person.EmailAddress; } }

        /// <summary>
        /// Stored separately from SupervisorID, even though the description also calls it an
        /// employee ID.
        /// </summary>
        [Explorable(600, 100)]
        [Selectable]
        [Display(Name = "Supervisor Employee Number", Description = "Supervisor employee number (employee ID)")]
        public string SupervisorEmployeeNumber { get; set; }

        /// <summary>
        /// This field and SupervisorCompanyCode are stored independently of this record's own
        /// CompanyID and CompanyCode.
        /// </summary>
        [Selectable]
        [Display(Name = "Supervisor CO ID", Description = "Supervisor company ID")]
        public string SupervisorCOID { get; set; }

        [Selectable]
        [Display(Name = "Supervisor Company Code", Description = "Supervisor company code")]
        public string SupervisorCompanyCode { get; set; }

        /// <summary>
        /// Stored as text, and the Y/N in the description is not enforced. IsAutoAllocated,
        /// IsAutopaid, IsMultipleJob and OKToRehire below are also strings despite their flag-like
        /// names, so any test on them is a text comparison.
        /// </summary>
        [Selectable]
        [Display(Name = "Auto Allocate", Description = "Auto allocate earnings (Y/N)")]
        public string AutoAllocate { get; set; }

        [Selectable]
        [Display(Name = "Clock Code", Description = "Time clock code reference")]
        public string ClockCode { get; set; }

        /// <summary>
        /// This date and the following retirement, union and suspension dates are plain nullable
        /// values with no derived day counts.
        /// </summary>
        [Selectable]
        [Display(Name = "Date Last Pay Date Paid", Description = "Last pay date paid")]
        public DateTime? DateLastPayDatePaid { get; set; }

        [Selectable]
        [Display(Name = "Date of Early Retirement", Description = "Date of early retirement")]
        public DateTime? DateOfEarlyRetirement { get; set; }

        [Selectable]
        [Display(Name = "Date of Local Union", Description = "Date of local union")]
        public DateTime? DateOfLocalUnion { get; set; }

        [Selectable]
        [Display(Name = "Date of National Union", Description = "Date of national union")]
        public DateTime? DateOfNationalUnion { get; set; }

        [Selectable]
        [Display(Name = "Date of Retirement", Description = "Date of retirement")]
        public DateTime? DateOfRetirement { get; set; }

        [Selectable]
        [Display(Name = "Date of Suspension", Description = "Date of suspension")]
        public DateTime? DateOfSuspension { get; set; }

        /// <summary>
        /// Set independently of EmployeeStatusCode, so a record can carry a termination date while
        /// IsTerminated is false.
        /// </summary>
        [Explorable(803, 150)]
        [Selectable]
        [Display(Name = "Date of Termination", Description = "Termination date")]
        public DateTime? DateOfTermination { get; set; }

        /// <summary>
        /// Same Now-minus-date calculation for DateOfTermination; null when no termination date is
        /// stored.
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Termination", Description = "Days since termination")]
        public double? DaysSinceTermination { get { return DateOfTermination == null ? (double?)null : (DateTime.Now - DateOfTermination).Value.TotalDays; } }

        [Selectable]
        [Display(Name = "Date Paid Thru", Description = "The date when the terminated employee was last paid")]
        public DateTime? DatePaidThru { get; set; }

        /// <summary>
        /// Not updated when EmployeeStatusCode changes, so the two are kept in step only by whoever
        /// sets them.
        /// </summary>
        [Selectable]
        [Display(Name = "Status Start Date", Description = "Start date for employee's current status")]
        public DateTime? StatusStartDate { get; set; }

        /// <summary>
        /// Same calculation for StatusStartDate, giving fractional days since the current status
        /// began, or null.
        /// </summary>
        [Selectable]
        [Display(Name = "Days Since Status Start Date", Description = "Days since status start date")]
        public double? DaysSinceStatusStartDate { get { return StatusStartDate == null ? (double?)null : (DateTime.Now - StatusStartDate).Value.TotalDays; } }

        [Selectable]
        [Display(Name = "Hire Source", Description = "Hire source")]
        public string HireSource { get; set; }

        [Selectable]
        [Display(Name = "Is Auto Allocated", Description = "Automatic allocation")]
        public string IsAutoAllocated { get; set; }

        [Selectable]
        [Display(Name = "Is Auto Paid", Description = "Autopay")]
        public string IsAutopaid { get; set; }

        [Selectable]
        [Display(Name = "Is Multiple Job", Description = "Does the employee have multiple jobs")]
        public string IsMultipleJob { get; set; }

        [Selectable]
        [Display(Name = "Job Group Code", Description = "Job group code")]
        public string JobGroupCode { get; set; }

        [Selectable]
        [Display(Name = "Mailstop", Description = "Mail stop")]
        public string Mailstop { get; set; }

        [Selectable]
        [Display(Name = "OK To Rehire", Description = "Is it OK to rehire")]
        public string OKToRehire { get; set; }

        [Selectable]
        [Display(Name = "Pay Group", Description = "Employee pay group")]
        public string PayGroup { get; set; }

        /// <summary>
        /// Holds the single-letter code as given; nothing here maps it to a period name or checks
        /// it against the listed letters.
        /// </summary>
        [Selectable]
        [Display(Name = "Pay Period", Description = "Employee pay period (W)eekly, (M)onthly, (S)emi-Monthly, (B)iweekly or (D)aily")]
        public string PayPeriod { get; set; }

        [Selectable]
        [Display(Name = "Planned Leave Reason", Description = "Planned leave reason")]
        public string PlannedLeaveReason { get; set; }

        [Selectable]
        [Display(Name = "Position Code", Description = "Primary position code")]
        public string PositionCode { get; set; }

        [Selectable]
        [Display(Name = "Salary or Hourly", Description = "Salary or hourly (S/H)")]
        public string SalaryOrHourly { get; set; }

        /// <summary>
        /// The scheduled hour and FTE values are non-nullable doubles, so an unset value reads as 0
        /// and cannot be told apart from a real zero.
        /// </summary>
        [Selectable]
        [Display(Name = "Scheduled Annual Hours", Description = "Scheduled annual hours")]
        public double ScheduledAnnualHrs { get; set; }

        [Selectable]
        [Display(Name = "Scheduled FTE", Description = "Scheduled FTE")]
        public double ScheduledFTE { get; set; }

        [Selectable]
        [Display(Name = "Scheduled Work Hours", Description = "Scheduled work hours per pay period")]
        public double ScheduledWorkHrs { get; set; }

        [Selectable]
        [Display(Name = "Shift", Description = "Shift code")]
        public string Shift { get; set; }

        [Selectable]
        [Display(Name = "Shift Group", Description = "Shift group code")]
        public string ShiftGroup { get; set; }

        /// <summary>
        /// The reason code and TerminationReasonDescription are stored separately, and nothing
        /// keeps them matched.
        /// </summary>
        [Selectable]
        [Display(Name = "Termination Reason", Description = "Termination reason code")]
        public string TermReason { get; set; }

        [Selectable]
        [Display(Name = "Termination Reason Description", Description = "Termination reason description")]
        public string TerminationReasonDescription { get; set; }

        [Selectable]
        [Display(Name = "Termination Type", Description = "Termination type")]
        public string TermType { get; set; }

        [Selectable]
        [Display(Name = "Time Clock ID", Description = "Timeclock Identification")]
        public string TimeclockID { get; set; }

        [Selectable]
        [Display(Name = "Union Local", Description = "Local union")]
        public string UnionLocal { get; set; }

        [Selectable]
        [Display(Name = "Union National", Description = "National union")]
        public string UnionNational { get; set; }

        /// <summary>
        /// Non-nullable double like the scheduled hours, so an unset value also reads as 0.
        /// </summary>
        [Selectable]
        [Display(Name = "Weekly Hours", Description = "Weekly hours")]
        public double WeeklyHours { get; set; }

        /// <summary>
        /// This and DateTimeChanged are plain stored values; setting other properties does not
        /// update DateTimeChanged.
        /// </summary>
        [Selectable]
        [Display(Name = "Date Time Created", Description = "When the employment record (EmpComp) was created")]
        public DateTime? DateTimeCreated { get; set; }

        [Selectable]
        [Display(Name = "Date Time Changed", Description = "When the employment record (EmpComp) was last changed")]
        public DateTime? DateTimeChanged { get; set; }

        [Selectable]
        [Display(Name = "Company GL Segment", Description = "Company GL segment code")]
        public string CompanyGLSegment { get; set; }

        [Selectable]
        [Display(Name = "Location GL Segment", Description = "Location GL segment code")]
        public string LocationGLSegment { get; set; }

        /// <summary>
        /// The user defined fields change type by number. Fields 01-05, 11-15, 21-24 and 29 are
        /// strings; 06-08, 16-18 and 27-28 are nullable dates; 09-10, 19-20 and 25-26 are nullable
        /// doubles. Check a field's type before reading or assigning it.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 01", Description = "Company User Defined Field 01")]
        public string UDField01 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 02", Description = "Company User Defined Field 02")]
        public string UDField02 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 03", Description = "Company User Defined Field 03")]
        public string UDField03 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 04", Description = "Company User Defined Field 04")]
        public string UDField04 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 05", Description = "Company User Defined Field 05")]
        public string UDField05 { get; set; }

        /// <summary>
        /// First of the date-typed user fields; null means no value.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 06", Description = "Company User Defined Field 06")]
        public DateTime? UDField06 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 07", Description = "Company User Defined Field 07")]
        public DateTime? UDField07 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 08", Description = "Company User Defined Field 08")]
        public DateTime? UDField08 { get; set; }

        /// <summary>
        /// First of the double-typed user fields; null means no value rather than 0.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 09", Description = "Company User Defined Field 09")]
        public double? UDField09 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 10", Description = "Company User Defined Field 10")]
        public double? UDField10 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 11", Description = "Company User Defined Field 11")]
        public string UDField11 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 12", Description = "Company User Defined Field 12")]
        public string UDField12 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 13", Description = "Company User Defined Field 13")]
        public string UDField13 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 14", Description = "Company User Defined Field 14")]
        public string UDField14 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 15", Description = "Company User Defined Field 15")]
        public string UDField15 { get; set; }

        /// <summary>
        /// Date-typed again, repeating the 06-08 layout for 16-18.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 16", Description = "Company User Defined Field 16")]
        public DateTime? UDField16 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 17", Description = "Company User Defined Field 17")]
        public DateTime? UDField17 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 18", Description = "Company User Defined Field 18")]
        public DateTime? UDField18 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 19", Description = "Company User Defined Field 19")]
        public double? UDField19 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 20", Description = "Company User Defined Field 20")]
        public double? UDField20 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 21", Description = "Company User Defined Field 21")]
        public string UDField21 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 22", Description = "Company User Defined Field 22")]
        public string UDField22 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 23", Description = "Company User Defined Field 23")]
        public string UDField23 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 24", Description = "Company User Defined Field 24")]
        public string UDField24 { get; set; }

        /// <summary>
        /// Numbers come before dates here (25-26, then 27-28), the reverse of the
        /// dates-then-numbers order of 06-10 and 16-20.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 25", Description = "Company User Defined Field 25")]
        public double? UDField25 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 26", Description = "Company User Defined Field 26")]
        public double? UDField26 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 27", Description = "Company User Defined Field 27")]
        public DateTime? UDField27 { get; set; }

        [Selectable]
        [Display(Name = "User Defined Field 28", Description = "Company User Defined Field 28")]
        public DateTime? UDField28 { get; set; }

        /// <summary>
        /// Last user field, a string like 21-24.
        /// </summary>
        [Selectable]
        [Display(Name = "User Defined Field 29", Description = "Company User Defined Field 29")]
        public string UDField29 { get; set; }
    }
}
