/*
 * Enumerations for change tracking, entity kinds, expression result and expression types, and ping
 * outcomes. Many members are aliases that share a value, so they compare equal and cannot be told
 * apart at run time.
 */
namespace RenreLin.Models
{
    public enum ChangeStates
    {
        Unchanged,
        ToBeInserted,
        ToBeUpdated,
        DuplicateMatchesFound,
        InsertComplete,
        UpdateComplete,
        Error,
        /// <summary>
        /// Ambiguous, Ignore and UpdateSkipped all equal DuplicateMatchesFound (3). A switch can
        /// hold only one case for that value, and ToString on it may return any of the four names.
        /// </summary>
        Insert = ToBeInserted,
        Update = ToBeUpdated,
        Ambiguous = DuplicateMatchesFound,
        Failed = Error,
        Ignore = DuplicateMatchesFound,
        UpdateSkipped = DuplicateMatchesFound,
        None = Unchanged
    }

    public enum EntityTypes
    {
        User,
        Person,
        Employment,
        OrgLevel1,
        OrgLevel2,
        OrgLevel3,
        OrgLevel4,
        Location,
        Job,
        Project,
        PlatformConfig,
        PlatformConfigPerson,
        PlatformConfigEmployment,
        PlatformConfigEmployee,
        PlatformConfigJob,
        PlatformConfigLocation,
        PlatformConfigOrgLevel1,
        PlatformConfigOrgLevel2,
        PlatformConfigOrgLevel3,
        PlatformConfigOrgLevel4,
        PlatformConfigAddress,
        PlatformConfigPhoneNumber,
        PlatformConfigInternationalEmployee,
        /// <summary>
        /// Pinned to 24, so no member has the value 23, and Employee through Training follow from
        /// 25 upward. Members added above this line leave these values unchanged.
        /// </summary>
        AlternatePhones = 24,
        Employee,
        Company,
        Custom,
        Process,
        SecondaryJobs,
        ProvisioningItems,
        Address,
        Default,
        Source,
        Account,
        Announcement,
        Benefit,
        Constant,
        Course,
        DropDownList,
        Evaluation,
        IntegrationQueue,
        NewHire,
        Pro,
        ProcessSourceFields,
        Ready,
        Schedule,
        Survey,
        Training
    }

    public enum ExpressionResultTypes
    {
        BoolResult,
        StringResult,
        DateTimeResult,
        IntegerResult,
        LargeIntegerResult,
        String = StringResult,
        Boolean = BoolResult,
        DateTime = DateTimeResult,
        Int = IntegerResult,
        Long = LargeIntegerResult,
        /// <summary>
        /// Takes 5, because Long reuses 4 and this member follows it. ObjectGuid then takes 6, and
        /// RESULT_DOUBLE reuses 5.
        /// </summary>
        Double,
        ObjectGuid,
        Bool = BoolResult,
        Integer = IntegerResult,
        RESULT_STRING = StringResult,
        RESULT_BOOL = BoolResult,
        RESULT_DATETIME = DateTimeResult,
        RESULT_INT = IntegerResult,
        RESULT_DOUBLE = Double
    }

    public enum ExpressionTypes
    {
        SimpleExpression,
        ConditionalExpression,
        Simple = SimpleExpression,
        Conditional = ConditionalExpression
    }

    public enum PingResultTypes
    {
        Success,
        Failed,
        Failure = Failed,
        /// <summary>
        /// Optional is 2 because it follows Failure, which is 1. Error is another name for Failed.
        /// </summary>
        Optional,
        Error = Failed
    }
}
