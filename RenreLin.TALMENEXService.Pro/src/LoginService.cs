/*
 * Declares the SOAP contract of a login service and a WCF client for it. The public Authenticate
 * overload takes four credential strings, packs them into an AuthenticateRequest, sends it through
 * the channel via the explicit interface method, and unpacks the AuthenticateResponse. It returns
 * the status and hands the error text and token back through ref arguments. The message contracts
 * fix the element names, namespaces and order of the SOAP body, so they must match what the
 * service expects.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace RenreLin.TALMENEXService.LoginService.LoginService
{
    /// <summary>
    /// Outcome of an Authenticate call.
    /// </summary>
    [DataContract(Name = "AuthenticationStatus", Namespace = "http://www.talmenex.example/contracts")]
    public enum AuthenticationStatus
    {
        /// <summary>
        /// The explicit numbers fix how each status maps to an integer, whatever order the members
        /// are listed in.
        /// </summary>
        [EnumMember]
        Success = 0,

        [EnumMember]
        Failed = 1,
    }

    /// <summary>
    /// The Authenticate request: the four source credentials.
    /// </summary>
    [MessageContract(WrapperName = "Authenticate", WrapperNamespace = "http://www.talmenex.example/services/login", IsWrapped = true)]
    public class AuthenticateRequest
    {
        /// <summary>
        /// Order sets each element's position in the wrapped body: ClientAccessKey, Password,
        /// UserAccessKey, then UserName. Changing these numbers changes the message that is sent.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 0)]
        public string ClientAccessKey;

        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 1)]
        public string Password;

        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 2)]
        public string UserAccessKey;

        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 3)]
        public string UserName;
    }

    /// <summary>
    /// The Authenticate reply: status, error text and the token.
    /// </summary>
    [MessageContract(WrapperName = "AuthenticateResponse", WrapperNamespace = "http://www.talmenex.example/services/login", IsWrapped = true)]
    public class AuthenticateResponse
    {
        /// <summary>
        /// The caller gets Status as the return value of the public Authenticate overload, and
        /// Error and Token through its ref arguments.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 0)]
        public AuthenticationStatus Status;

        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 1)]
        public string Error;

        [MessageBodyMember(Namespace = "http://www.talmenex.example/services/login", Order = 2)]
        public string Token;
    }

    /// <summary>
    /// The TALMENEX Pro login service ({Host}/services/LoginService).
    /// </summary>
    [ServiceContract(Namespace = "http://www.talmenex.example/services/login")]
    public interface ILoginService
    {
        /// <summary>
        /// Action is the SOAP action the request is sent with; ReplyAction is the action the reply
        /// is matched against.
        /// </summary>
        [OperationContract(Action = "http://www.talmenex.example/services/login/ILoginService/Authenticate", ReplyAction = "http://www.talmenex.example/services/login/ILoginService/AuthenticateResponse")]
        AuthenticateResponse Authenticate(AuthenticateRequest request);
    }

    /// <summary>
    /// Client for the login service.
    /// </summary>
    public class LoginServiceClient : ClientBase<ILoginService>, ILoginService
    {
        public LoginServiceClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// This is implemented explicitly, so callers of the class see the string-based overload;
        /// the request object only travels through the interface.
        /// </summary>
        AuthenticateResponse ILoginService.Authenticate(AuthenticateRequest request)
        {
            return this.Channel.Authenticate(request);
        }

        /// <summary>
        /// Authenticates and hands back the service's error text and token through the ref
        /// arguments.
        /// </summary>
        public AuthenticationStatus Authenticate(string clientAccessKey, string password, string userAccessKey, string userName, ref string error, ref string token)
        {
            AuthenticateRequest request = new AuthenticateRequest
            {
                ClientAccessKey = clientAccessKey,
                Password = password,
                UserAccessKey = userAccessKey,
                UserName = userName
            };
            // The cast reaches the explicit implementation, which forwards to the WCF channel. If
            // the channel throws, the exception escapes before the assignments below, and error
            // and token keep the values the caller passed in.
            AuthenticateResponse response = ((ILoginService)this).Authenticate(request);
            error = response.Error;
            token = response.Token;
            return response.Status;
        }
    }
}
