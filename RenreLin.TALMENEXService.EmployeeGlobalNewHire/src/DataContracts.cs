namespace RenreLin.TALMENEXService.EmployeeGlobalNewHire.EmployeeGlobalNewHireService
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Names one employee; the lookups send the EmployeeNumberIdentifier form.
    /// </summary>
    [DataContract(Name = "EmployeeIdentifier", Namespace = "http://www.ultipro.com/contracts")]
    [KnownType(typeof(EmployeeNumberIdentifier))]
    public class EmployeeIdentifier
    {
        [DataMember]
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// Identifies an employee by company code and employee number.
    /// </summary>
    [DataContract(Name = "EmployeeNumberIdentifier", Namespace = "http://www.ultipro.com/contracts")]
    public class EmployeeNumberIdentifier : EmployeeIdentifier
    {
        [DataMember]
        public string EmployeeNumber { get; set; }
    }

    /// <summary>
    /// The employment record of a non-USA/CAN employee; read, changed and sent back whole.
    /// </summary>
    [DataContract(Name = "GlobalEmployee", Namespace = "http://www.ultipro.com/contracts")]
    public class GlobalEmployee
    {
        [DataMember]
        public string AlternateEmailAddress { get; set; }

        [DataMember]
        public string CompanyCode { get; set; }

        [DataMember]
        public DateTime EffectiveDate { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string EmployeeNumber { get; set; }

        [DataMember]
        public string PayRateType { get; set; }
    }

    /// <summary>
    /// A new global hire. No caller fills any member yet.
    /// </summary>
    [DataContract(Name = "GlobalNewHire", Namespace = "http://www.ultipro.com/contracts")]
    public class GlobalNewHire
    {
    }

    /// <summary>
    /// One message of an operation or record result.
    /// </summary>
    [DataContract(Name = "OperationMessage", Namespace = "http://www.ultipro.com/contracts")]
    public class OperationMessage
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string PropertyName { get; set; }
    }

    /// <summary>
    /// Outcome of a whole call.
    /// </summary>
    [DataContract(Name = "OperationResult", Namespace = "http://www.ultipro.com/contracts")]
    public class OperationResult
    {
        [DataMember]
        public bool HasErrors { get; set; }

        [DataMember]
        public OperationMessage[] Messages { get; set; }
    }

    /// <summary>
    /// Outcome of one record sent in an update.
    /// </summary>
    [DataContract(Name = "UpdateResult", Namespace = "http://www.ultipro.com/contracts")]
    public class UpdateResult
    {
        [DataMember]
        public OperationMessage[] Messages { get; set; }
    }

    /// <summary>
    /// Reply of GetGlobalEmployeeByEmployeeIdentifier.
    /// </summary>
    [DataContract(Name = "GlobalEmployeeGetResponse", Namespace = "http://www.ultipro.com/contracts")]
    public class GlobalEmployeeGetResponse
    {
        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public GlobalEmployee[] Results { get; set; }
    }

    /// <summary>
    /// Reply of UpdateGlobalEmployee: HasErrors flags record-level errors, Results holds one
    /// entry per record sent.
    /// </summary>
    [DataContract(Name = "GlobalEmployeeUpdateResponse", Namespace = "http://www.ultipro.com/contracts")]
    public class GlobalEmployeeUpdateResponse
    {
        [DataMember]
        public bool HasErrors { get; set; }

        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public UpdateResult[] Results { get; set; }
    }

    /// <summary>
    /// Reply of NewHireGlobal. No caller reads any member yet.
    /// </summary>
    [DataContract(Name = "GlobalEmployeeCreateResponse", Namespace = "http://www.ultipro.com/contracts")]
    public class GlobalEmployeeCreateResponse
    {
    }

    /// <summary>
    /// Body of a Ping reply.
    /// </summary>
    [DataContract(Name = "PingResponse", Namespace = "http://www.ultipro.com/contracts")]
    public class PingResponse
    {
    }

    /// <summary>
    /// The empty Ping request message.
    /// </summary>
    [MessageContract(WrapperName = "Ping", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class PingRequest
    {
    }

    /// <summary>
    /// The Ping reply message, carrying PingResult.
    /// </summary>
    [MessageContract(WrapperName = "PingResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class PingResponse1
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public PingResponse PingResult;
    }
}
