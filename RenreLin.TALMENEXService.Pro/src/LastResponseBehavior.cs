using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace RenreLin.TALMENEXService.Pro
{
    /// <summary>
    /// Client endpoint behaviour that copies the text of every SOAP reply into the writer's
    /// LastApiResponse, so the raw service answer can be shown.
    /// </summary>
    public class LastResponseBehavior : IEndpointBehavior, IClientMessageInspector
    {
        private readonly ProAPIWriterService writer;

        public LastResponseBehavior(ProAPIWriterService writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// The reply is buffered so one copy can be read here and another handed on.
        /// </summary>
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
            reply = buffer.CreateMessage();
            this.writer.LastApiResponse = buffer.CreateMessage().ToString();
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
