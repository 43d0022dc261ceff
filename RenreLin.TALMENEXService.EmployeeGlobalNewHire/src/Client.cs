namespace RenreLin.TALMENEXService.EmployeeGlobalNewHire.EmployeeGlobalNewHireService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.ultipro.com/services/employeeglobalnewhire", ConfigurationName="EmployeeGlobalNewHireService.IEmployeeGlobalNewHire")]
    public interface IEmployeeGlobalNewHire
    {
        
        [OperationContractAttribute(Action="http://tempuri.org/IUesWcfService/Ping", ReplyAction="http://tempuri.org/IUesWcfService/PingResponse")]
        PingResponse1 Ping(PingRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/IUesWcfService/Ping", ReplyAction="http://tempuri.org/IUesWcfService/PingResponse")]
        Task<PingResponse1> PingAsync(PingRequest request);

        [OperationContractAttribute(Action="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/GetGlobalEmployeeByEmployeeIdentifier", ReplyAction="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/GetGlobalEmployeeByEmployeeIdentifierResponse")]
        GlobalEmployeeGetResponse GetGlobalEmployeeByEmployeeIdentifier(EmployeeIdentifier employeeIdentifier);

        [OperationContractAttribute(Action="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/GetGlobalEmployeeByEmployeeIdentifier", ReplyAction="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/GetGlobalEmployeeByEmployeeIdentifierResponse")]
        Task<GlobalEmployeeGetResponse> GetGlobalEmployeeByEmployeeIdentifierAsync(EmployeeIdentifier employeeIdentifier);

        [OperationContractAttribute(Action="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/NewHireGlobal", ReplyAction="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/NewHireGlobalResponse")]
        GlobalEmployeeCreateResponse NewHireGlobal(GlobalNewHire[] entities);

        [OperationContractAttribute(Action="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/NewHireGlobal", ReplyAction="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/NewHireGlobalResponse")]
        Task<GlobalEmployeeCreateResponse> NewHireGlobalAsync(GlobalNewHire[] entities);

        [OperationContractAttribute(Action="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/UpdateGlobalEmployee", ReplyAction="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/UpdateGlobalEmployeeResponse")]
        GlobalEmployeeUpdateResponse UpdateGlobalEmployee(GlobalEmployee[] entities);

        [OperationContractAttribute(Action="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/UpdateGlobalEmployee", ReplyAction="http://www.ultipro.com/services/employeeglobalnewhire/IEmployeeGlobalNewHire/UpdateGlobalEmployeeResponse")]
        Task<GlobalEmployeeUpdateResponse> UpdateGlobalEmployeeAsync(GlobalEmployee[] entities);
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="Severity", Namespace="http://www.ultipro.com/contracts")]
    public enum Severity
    {
        
        [EnumMemberAttribute()]
        Information = 0,
        
        [EnumMemberAttribute()]
        Error = 1,
        
        [EnumMemberAttribute()]
        Warning = 2,
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EmployeeGlobalNewHireClient : System.ServiceModel.ClientBase<IEmployeeGlobalNewHire>, IEmployeeGlobalNewHire
    {
        public EmployeeGlobalNewHireClient()
        {
        }

        public EmployeeGlobalNewHireClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public EmployeeGlobalNewHireClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public EmployeeGlobalNewHireClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public EmployeeGlobalNewHireClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        PingResponse1 IEmployeeGlobalNewHire.Ping(PingRequest request)
        {
            return this.Channel.Ping(request);
        }
        
        public PingResponse Ping()
        {
            PingRequest inValue = new PingRequest();
            PingResponse1 retVal = ((IEmployeeGlobalNewHire)(this)).Ping(inValue);
            return retVal.PingResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Task<PingResponse1> IEmployeeGlobalNewHire.PingAsync(PingRequest request)
        {
            return this.Channel.PingAsync(request);
        }
        
        public Task<PingResponse1> PingAsync()
        {
            PingRequest inValue = new PingRequest();
            return ((IEmployeeGlobalNewHire)(this)).PingAsync(inValue);
        }
        
        public GlobalEmployeeGetResponse GetGlobalEmployeeByEmployeeIdentifier(EmployeeIdentifier employeeIdentifier)
        {
            return this.Channel.GetGlobalEmployeeByEmployeeIdentifier(employeeIdentifier);
        }
        
        public Task<GlobalEmployeeGetResponse> GetGlobalEmployeeByEmployeeIdentifierAsync(EmployeeIdentifier employeeIdentifier)
        {
            return this.Channel.GetGlobalEmployeeByEmployeeIdentifierAsync(employeeIdentifier);
        }
        
        public GlobalEmployeeCreateResponse NewHireGlobal(GlobalNewHire[] entities)
        {
            return this.Channel.NewHireGlobal(entities);
        }
        
        public Task<GlobalEmployeeCreateResponse> NewHireGlobalAsync(GlobalNewHire[] entities)
        {
            return this.Channel.NewHireGlobalAsync(entities);
        }
        
        public GlobalEmployeeUpdateResponse UpdateGlobalEmployee(GlobalEmployee[] entities)
        {
            return this.Channel.UpdateGlobalEmployee(entities);
        }
        
        public Task<GlobalEmployeeUpdateResponse> UpdateGlobalEmployeeAsync(GlobalEmployee[] entities)
        {
            return this.Channel.UpdateGlobalEmployeeAsync(entities);
        }
    }
}
