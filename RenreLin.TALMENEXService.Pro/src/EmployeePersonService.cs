using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace RenreLin.TALMENEXService.EmployeePerson.EmployeePersonService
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
    /// The person record of a USA/CAN employee; read, changed and sent back whole.
    /// </summary>
    [DataContract(Name = "Person", Namespace = "http://www.talmenex.example/contracts")]
    public class Person
    {
        [DataMember]
        public string AlternateEmailAddress { get; set; }

        [DataMember]
        public string CompanyCode { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string EmployeeNumber { get; set; }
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
    /// Reply of GetPersonByEmployeeIdentifier.
    /// </summary>
    [DataContract(Name = "PersonGetResponse", Namespace = "http://www.talmenex.example/contracts")]
    public class PersonGetResponse
    {
        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public Person[] Results { get; set; }
    }

    /// <summary>
    /// Reply of UpdatePerson: HasErrors flags record-level errors, Results holds one entry per
    /// record sent.
    /// </summary>
    [DataContract(Name = "PersonUpdateResponse", Namespace = "http://www.talmenex.example/contracts")]
    public class PersonUpdateResponse
    {
        [DataMember]
        public bool HasErrors { get; set; }

        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public UpdateResult[] Results { get; set; }
    }

    /// <summary>
    /// The TALMENEX Pro employee person service ({Host}/services/EmployeePerson).
    /// </summary>
    [ServiceContract(Namespace = "http://www.talmenex.example/services/employeeperson")]
    public interface IEmployeePerson
    {
        [OperationContract(Action = "http://www.talmenex.example/services/employeeperson/IEmployeePerson/GetPersonByEmployeeIdentifier", ReplyAction = "http://www.talmenex.example/services/employeeperson/IEmployeePerson/GetPersonByEmployeeIdentifierResponse")]
        PersonGetResponse GetPersonByEmployeeIdentifier(EmployeeIdentifier employeeIdentifier);

        [OperationContract(Action = "http://www.talmenex.example/services/employeeperson/IEmployeePerson/UpdatePerson", ReplyAction = "http://www.talmenex.example/services/employeeperson/IEmployeePerson/UpdatePersonResponse")]
        PersonUpdateResponse UpdatePerson(Person[] entities);
    }

    /// <summary>
    /// Client for the employee person service.
    /// </summary>
    public class EmployeePersonClient : ClientBase<IEmployeePerson>, IEmployeePerson
    {
        public EmployeePersonClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public PersonGetResponse GetPersonByEmployeeIdentifier(EmployeeIdentifier employeeIdentifier)
        {
            return this.Channel.GetPersonByEmployeeIdentifier(employeeIdentifier);
        }

        public PersonUpdateResponse UpdatePerson(Person[] entities)
        {
            return this.Channel.UpdatePerson(entities);
        }
    }
}
