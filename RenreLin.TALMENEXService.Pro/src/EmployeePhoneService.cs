using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace RenreLin.TALMENEXService.EmployeePhone.EmployeePhoneService
{
    /// <summary>
    /// Names one employee; the lookups send the EmployeeNumberIdentifier form.
    /// </summary>
    [DataContract(Name = "EmployeeIdentifier", Namespace = "http://www.talmenex.example/contracts")]
    [KnownType(typeof(EmployeeNumberIdentifier))]
    public class EmployeeIdentifier
    {
        [DataMember]
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// Identifies an employee by company code and employee number.
    /// </summary>
    [DataContract(Name = "EmployeeNumberIdentifier", Namespace = "http://www.talmenex.example/contracts")]
    public class EmployeeNumberIdentifier : EmployeeIdentifier
    {
        [DataMember]
        public string EmployeeNumber { get; set; }
    }

    /// <summary>
    /// The phone record of an employee; read, changed and sent back whole.
    /// </summary>
    [DataContract(Name = "PhoneInformation", Namespace = "http://www.talmenex.example/contracts")]
    public class PhoneInformation
    {
        [DataMember]
        public string CompanyCode { get; set; }

        [DataMember]
        public string EmployeeNumber { get; set; }

        [DataMember]
        public string HomeNumber { get; set; }

        [DataMember]
        public string HomeNumberCountry { get; set; }

        [DataMember]
        public string WorkNumber { get; set; }

        [DataMember]
        public string WorkNumberCountry { get; set; }

        [DataMember]
        public string WorkNumberExtension { get; set; }
    }

    /// <summary>
    /// One message of an operation or record result.
    /// </summary>
    [DataContract(Name = "OperationMessage", Namespace = "http://www.talmenex.example/contracts")]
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
    [DataContract(Name = "OperationResult", Namespace = "http://www.talmenex.example/contracts")]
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
    [DataContract(Name = "UpdateResult", Namespace = "http://www.talmenex.example/contracts")]
    public class UpdateResult
    {
        [DataMember]
        public OperationMessage[] Messages { get; set; }
    }

    /// <summary>
    /// Reply of GetPhoneInformationByEmployeeIdentifier.
    /// </summary>
    [DataContract(Name = "PhoneInformationGetResponse", Namespace = "http://www.talmenex.example/contracts")]
    public class PhoneInformationGetResponse
    {
        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public PhoneInformation[] Results { get; set; }
    }

    /// <summary>
    /// Reply of UpdatePhoneInformation: HasErrors flags record-level errors, Results holds one
    /// entry per record sent.
    /// </summary>
    [DataContract(Name = "PhoneInformationUpdateResponse", Namespace = "http://www.talmenex.example/contracts")]
    public class PhoneInformationUpdateResponse
    {
        [DataMember]
        public bool HasErrors { get; set; }

        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public UpdateResult[] Results { get; set; }
    }

    /// <summary>
    /// The TALMENEX Pro employee phone information service ({Host}/services/EmployeePhoneInformation).
    /// </summary>
    [ServiceContract(Namespace = "http://www.talmenex.example/services/employeephoneinformation")]
    public interface IEmployeePhoneInformation
    {
        [OperationContract(Action = "http://www.talmenex.example/services/employeephoneinformation/IEmployeePhoneInformation/GetPhoneInformationByEmployeeIdentifier", ReplyAction = "http://www.talmenex.example/services/employeephoneinformation/IEmployeePhoneInformation/GetPhoneInformationByEmployeeIdentifierResponse")]
        PhoneInformationGetResponse GetPhoneInformationByEmployeeIdentifier(EmployeeIdentifier employeeIdentifier);

        [OperationContract(Action = "http://www.talmenex.example/services/employeephoneinformation/IEmployeePhoneInformation/UpdatePhoneInformation", ReplyAction = "http://www.talmenex.example/services/employeephoneinformation/IEmployeePhoneInformation/UpdatePhoneInformationResponse")]
        PhoneInformationUpdateResponse UpdatePhoneInformation(PhoneInformation[] entities);
    }

    /// <summary>
    /// Client for the employee phone information service.
    /// </summary>
    public class EmployeePhoneInformationClient : ClientBase<IEmployeePhoneInformation>, IEmployeePhoneInformation
    {
        public EmployeePhoneInformationClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public PhoneInformationGetResponse GetPhoneInformationByEmployeeIdentifier(EmployeeIdentifier employeeIdentifier)
        {
            return this.Channel.GetPhoneInformationByEmployeeIdentifier(employeeIdentifier);
        }

        public PhoneInformationUpdateResponse UpdatePhoneInformation(PhoneInformation[] entities)
        {
            return this.Channel.UpdatePhoneInformation(entities);
        }
    }
}
