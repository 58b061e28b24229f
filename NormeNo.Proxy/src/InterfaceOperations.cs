/*
 * Client-side operation port for a DSS service: posting one of the listed message types to it
 * sends that request, and the per-operation helpers wrap the posting for callers. Each helper
 * builds the operation message, fills in a request body (a fresh default one when none or null is
 * given), posts it through the base PortSet, and returns the message's response port. The caller
 * then waits on that port for either the typed reply or a Fault. The classes after the port set
 * are the Get, Subscribe, QueryFrame, UpdateFrame and UpdateVariable messages that the helpers
 * create.
 */
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;


namespace NormeNo.Proxy
{
    /// <summary>
    /// The type list of the base PortSet fixes which message types can be posted here, so a new
    /// operation needs both an entry in this list and its own helpers.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class InterfaceOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, NormeNo.Proxy.Get, HttpGet, HttpPost, HttpQuery, QueryFrame, UpdateFrame, Subscribe, UpdateVariable>
    {

        /// <summary>
        /// Uses an empty lookup request; the reply (or Fault) is delivered asynchronously on the
        /// returned port, not by this call.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType _body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            DsspDefaultLookup op = new DsspDefaultLookup();
            // A null body is replaced with a default request, so the posted message never carries
            // a null Body.
            op.Body = body ?? new LookupRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Posts a drop request with a default body; the returned port carries the drop
        /// acknowledgement or a Fault.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType _body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Same as the parameterless drop, except a caller-supplied body is used when it is not
        /// null.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            op.Body = body ?? new DropRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Requests the service's whole InterfaceState with a default Get body; the returned port
        /// yields the state or a Fault.
        /// </summary>
        public virtual PortSet<InterfaceState, Fault> Get()
        {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType _body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            NormeNo.Proxy.Get op = new NormeNo.Proxy.Get(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// The GetRequestType name is fully qualified so it resolves to the DSS request type rather
        /// than anything in this namespace.
        /// </summary>
        public virtual PortSet<InterfaceState, Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
        {
            NormeNo.Proxy.Get op = new NormeNo.Proxy.Get();
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// The three HTTP helpers below share the same pattern and reply type: each returns an
        /// HttpResponseType or a Fault on its port.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            HttpGetRequestType _body = new HttpGetRequestType();
            HttpGet op = new HttpGet(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            HttpGet op = new HttpGet();
            op.Body = body ?? new HttpGetRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            HttpPostRequestType _body = new HttpPostRequestType();
            HttpPost op = new HttpPost(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body)
        {
            HttpPost op = new HttpPost();
            op.Body = body ?? new HttpPostRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Same pattern as HttpGet and HttpPost, but the message posted is an HttpQuery.
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpQuery()
        {
            HttpQueryRequestType _body = new HttpQueryRequestType();
            HttpQuery op = new HttpQuery(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<HttpResponseType, Fault> HttpQuery(HttpQueryRequestType body)
        {
            HttpQuery op = new HttpQuery();
            op.Body = body ?? new HttpQueryRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Asks for a frame through the QueryFrame message; the frame comes back in a
        /// QueryFrameResponse on the returned port.
        /// </summary>
        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame()
        {
            QueryFrameRequest _body = new QueryFrameRequest();
            QueryFrame op = new QueryFrame(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame(QueryFrameRequest body)
        {
            QueryFrame op = new QueryFrame();
            op.Body = body ?? new QueryFrameRequest();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Posts an UpdateFrame message, whose attributes describe it as the notice of a newly
        /// captured frame; the port receives only a DefaultUpdateResponseType acknowledgement or a
        /// Fault.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateFrame()
        {
            UpdateFrameRequest _body = new UpdateFrameRequest();
            UpdateFrame op = new UpdateFrame(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateFrame(UpdateFrameRequest body)
        {
            UpdateFrame op = new UpdateFrame();
            op.Body = body ?? new UpdateFrameRequest();
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Unlike the other helpers, this one has no parameterless form, because a subscription
        /// needs a port to receive notifications on.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort)
        {
            Subscribe op = new Subscribe();
            op.Body = new SubscribeRequestType();
            // The notification port is set on the message itself, separate from the response port
            // that only confirms or faults the subscription.
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// A null body falls back to a default SubscribeRequestType, the same as the one-argument
        /// overload uses.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort)
        {
            Subscribe op = new Subscribe();
            op.Body = body ?? new SubscribeRequestType();
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Posts a default UpdateVariableRequest; supply a body through the other overload to say
        /// which variable changes and how.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateVariable()
        {
            UpdateVariableRequest _body = new UpdateVariableRequest();
            UpdateVariable op = new UpdateVariable(_body);
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateVariable(UpdateVariableRequest body)
        {
            UpdateVariable op = new UpdateVariable();
            op.Body = body ?? new UpdateVariableRequest();
            base.Post(op);
            return op.ResponsePort;
        }
    }


    /// <summary>
    /// Get that fetches the whole InterfaceState; the result arrives on the response port as the
    /// state or a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<InterfaceState, Fault>>
    {
        /// <summary>
        /// Leaves Body unset; the InterfaceOperations helpers assign Body right after using this
        /// constructor.
        /// </summary>
        public Get()
        {
        }

        public Get(
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
            : 
                base(body)
        {
        }
    
        /// <summary>
        /// Lets a caller pass a response port it already holds, so the reply arrives on that port.
        /// </summary>
        public Get(
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, 
            PortSet<InterfaceState, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    
    }

    /// <summary>
    /// Subscribe that asks for the service's notifications on NotificationPort.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// Body stays unset until assigned, as the Subscribe helpers do before posting.
        /// </summary>
        public Subscribe()
        {
        }

        public Subscribe(
            SubscribeRequestType body)
            : 
                base(body)
        {
        }
    
        /// <summary>
        /// Passes a caller-chosen response port to the base Subscribe, which receives the
        /// subscription reply or a Fault.
        /// </summary>
        public Subscribe(
            SubscribeRequestType body, 
            PortSet<SubscribeResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    
    }

    /// <summary>
    /// Shown to users under the display name GetFrame while the type keeps the name QueryFrame; it
    /// is a Query operation, so it reads and does not change state.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [DisplayName("GetFrame")]
    [Description("Gets the most recently captured frame.")]
    public class QueryFrame : Microsoft.Dss.ServiceModel.Dssp.Query<QueryFrameRequest, PortSet<QueryFrameResponse, Fault>>
    {
        public QueryFrame()
        {
        }

        public QueryFrame(
            QueryFrameRequest body)
            : 
                base(body)
        {
        }
    
        public QueryFrame(
            QueryFrameRequest body, 
            PortSet<QueryFrameResponse, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    
    }

    /// <summary>
    /// An Update operation whose reply carries no data, only DefaultUpdateResponseType or a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [DisplayName("NewFrame")]
    [Description("Indicates when a new frame has been captured.")]
    public class UpdateFrame : Microsoft.Dss.ServiceModel.Dssp.Update<UpdateFrameRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateFrame()
        {
        }

        public UpdateFrame(
            UpdateFrameRequest body)
            : 
                base(body)
        {
        }
    
        public UpdateFrame(
            UpdateFrameRequest body, 
            PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    
    }

    /// <summary>
    /// Shown as SetVariable; like UpdateFrame, it is an Update whose reply is only an
    /// acknowledgement or a Fault.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Description("Changes a NormeNo Variable.")]
    [DisplayName("SetVariable")]
    public class UpdateVariable : Microsoft.Dss.ServiceModel.Dssp.Update<UpdateVariableRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateVariable()
        {
        }

        public UpdateVariable(
            UpdateVariableRequest body)
            : 
                base(body)
        {
        }
    
        /// <summary>
        /// Hands both the request and a caller-supplied response port to the base Update
        /// constructor.
        /// </summary>
        public UpdateVariable(
            UpdateVariableRequest body, 
            PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    
    }
}
