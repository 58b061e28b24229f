/*
 * Gives callers a typed message port for one service. Each helper wraps a request body in its
 * matching operation message, posts that message into this port set and hands back the operation's
 * response port, where the handler's answer or a Fault arrives later. Helpers come in pairs: one
 * builds a default-constructed body, and the other takes the caller's body and substitutes a
 * default one when it is null. The port set's type list is what lets each Post call resolve to a
 * typed port, so a new operation needs both an entry in that list and a helper. The classes after
 * the port set bind each request body type to its response port type, and Subscribe also carries a
 * caller-supplied notification port.
 */
using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Dss.Core.Transforms;

namespace NormeNo.Proxy
{
    /// <summary>
    /// Interface Operations Port
    /// </summary>
    [ServicePort]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class InterfaceOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, HttpQuery, QueryFrame, QueryVariable, QueryVariables, UpdateFrame, Subscribe, SetFrame, SetVariable, LoadProgram, ExecuteProgram, SetCapture>
    {
        /// <summary>
        /// Implicit Port for Lookup
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // A fresh lookup body is built on every call, so no request object is shared between
            // two posted messages.
            LookupRequestType body = new LookupRequestType();
            // The body goes in through the constructor here, while the overload below uses the
            // empty constructor and assigns Body; either way the body is attached before posting.
            DsspDefaultLookup operation = new DsspDefaultLookup(body);
            // This resolves to the DsspDefaultLookup port of this set because that type appears in
            // the set's type list; the handler attached to that port receives the message.
            Post(operation);
            // Nothing comes back synchronously: the caller waits on this port for either a
            // LookupResponse or a Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Implicit Port for Lookup
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            DsspDefaultLookup operation = new DsspDefaultLookup();
            // A null body is swapped for a default one, so DsspDefaultLookup(null) posts the same
            // kind of message as the parameterless overload.
            operation.Body = body ?? new LookupRequestType();
            // Body is assigned before Post because, once posted, the message may be picked up by a
            // receiver running on another thread that reads the body at once.
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Implicit Port for Drop
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Same pattern as lookup: a default drop request is created per call and attached
            // through the constructor.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop operation = new DsspDefaultDrop(body);
            Post(operation);
            // Drop reports back on this port with a DefaultDropResponseType on success or a Fault
            // on failure.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Implicit Port for Drop
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop operation = new DsspDefaultDrop();
            // DsspDefaultDrop(null) therefore posts a default drop request rather than a message
            // whose body is null.
            operation.Body = body ?? new DropRequestType();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface Get
        /// </summary>
        public virtual PortSet<InterfaceState, Fault> Get()
        {
            // The Get class declared later in this file fixes its response port to
            // PortSet<InterfaceState, Fault>, so this call answers with the service's whole state.
            GetRequestType body = new GetRequestType();
            Get operation = new Get(body);
            Post(operation);
            // A caller typically receives on this port and handles both branches, the
            // InterfaceState and the Fault, since either may arrive.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface Get
        /// </summary>
        public virtual PortSet<InterfaceState, Fault> Get(GetRequestType body)
        {
            Get operation = new Get();
            // A caller-built GetRequestType is passed through as given; only a null one is
            // replaced.
            operation.Body = body ?? new GetRequestType();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface HttpGet
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // HttpGet, HttpPost and HttpQuery all answer with HttpResponseType, so their helpers
            // differ only in the body and operation types they build.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet operation = new HttpGet(body);
            Post(operation);
            // The returned port yields an HttpResponseType or a Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface HttpGet
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            HttpGet operation = new HttpGet();
            // A null HTTP GET body is replaced with a default one before posting, as in every
            // other body-taking helper here.
            operation.Body = body ?? new HttpGetRequestType();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface HttpPost
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            // A default HTTP POST body is created here; the overload below takes a body prepared
            // by the caller.
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost operation = new HttpPost(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface HttpPost
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body)
        {
            HttpPost operation = new HttpPost();
            // HttpPost(null) posts a default HttpPostRequestType.
            operation.Body = body ?? new HttpPostRequestType();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface HttpQuery
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpQuery()
        {
            // The query variant is built the same way as the HTTP GET and POST helpers, only with
            // its own body and operation types.
            HttpQueryRequestType body = new HttpQueryRequestType();
            HttpQuery operation = new HttpQuery(body);
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface HttpQuery
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpQuery(HttpQueryRequestType body)
        {
            HttpQuery operation = new HttpQuery();
            // A null query body becomes a default HttpQueryRequestType.
            operation.Body = body ?? new HttpQueryRequestType();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface QueryFrame
        /// </summary>
        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame()
        {
            // QueryFrame is a Query operation whose response port carries QueryFrameResponse or
            // Fault; this overload sends a default QueryFrameRequest.
            QueryFrameRequest body = new QueryFrameRequest();
            QueryFrame operation = new QueryFrame(body);
            Post(operation);
            // The frame, or a Fault, arrives on this port after the handler processes the query.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface QueryFrame
        /// </summary>
        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame(QueryFrameRequest body)
        {
            QueryFrame operation = new QueryFrame();
            // QueryFrame(null) behaves like the parameterless overload because the null is
            // replaced with a default request.
            operation.Body = body ?? new QueryFrameRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface QueryVariable
        /// </summary>
        public virtual PortSet<QueryVariableResponse, Fault> QueryVariable()
        {
            // QueryVariable follows the same shape: a default QueryVariableRequest is wrapped and
            // posted.
            QueryVariableRequest body = new QueryVariableRequest();
            QueryVariable operation = new QueryVariable(body);
            Post(operation);
            // The answer is a QueryVariableResponse or a Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface QueryVariable
        /// </summary>
        public virtual PortSet<QueryVariableResponse, Fault> QueryVariable(QueryVariableRequest body)
        {
            QueryVariable operation = new QueryVariable();
            // A caller's QueryVariableRequest is used as given; null becomes a default request.
            operation.Body = body ?? new QueryVariableRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface QueryVariables
        /// </summary>
        public virtual PortSet<QueryVariablesResponse, Fault> QueryVariables()
        {
            // QueryVariables uses its own request and response types, separate from the
            // single-variable query above.
            QueryVariablesRequest body = new QueryVariablesRequest();
            QueryVariables operation = new QueryVariables(body);
            Post(operation);
            // The reply on this port is a QueryVariablesResponse or a Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface QueryVariables
        /// </summary>
        public virtual PortSet<QueryVariablesResponse, Fault> QueryVariables(QueryVariablesRequest body)
        {
            QueryVariables operation = new QueryVariables();
            // QueryVariables(null) posts a default QueryVariablesRequest.
            operation.Body = body ?? new QueryVariablesRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface UpdateFrame
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateFrame()
        {
            // UpdateFrame is an Update operation, so its reply is the generic
            // DefaultUpdateResponseType rather than a frame-specific type.
            UpdateFrameRequest body = new UpdateFrameRequest();
            UpdateFrame operation = new UpdateFrame(body);
            Post(operation);
            // Success is signalled by a DefaultUpdateResponseType on this port, failure by a
            // Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface UpdateFrame
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateFrame(UpdateFrameRequest body)
        {
            UpdateFrame operation = new UpdateFrame();
            // A null UpdateFrameRequest is replaced with a default one before posting.
            operation.Body = body ?? new UpdateFrameRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface Subscribe
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort)
        {
            // Unlike the other helpers, Subscribe is built with the empty constructor and its body
            // assigned afterwards, because it also needs a notification port set before posting.
            Subscribe operation = new Subscribe();
            operation.Body = new SubscribeRequestType();
            // Notifications are sent to this caller-supplied port, while the port returned below
            // only reports the outcome of the subscribe request itself. The value is stored as
            // given.
            operation.NotificationPort = notificationPort;
            Post(operation);
            // A SubscribeResponseType here means the subscription was accepted; a Fault means it
            // was not.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface Subscribe
        /// </summary>
        
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort)
        {
            Subscribe operation = new Subscribe();
            // A null subscribe body is swapped for a default SubscribeRequestType, while the
            // notification port is still taken from the argument.
            operation.Body = body ?? new SubscribeRequestType();
            // Both fields must be set before Post for the same reason as Body elsewhere: a
            // receiver may read the message as soon as it is posted.
            operation.NotificationPort = notificationPort;
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface SetFrame
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType,Fault> SetFrame()
        {
            // SetFrame, SetVariable and SetCapture all reply with DefaultUpdateResponseType, so
            // callers only learn success or a Fault, not a changed value.
            SetFrameRequest body = new SetFrameRequest();
            SetFrame operation = new SetFrame(body);
            Post(operation);
            // The caller waits on this port for DefaultUpdateResponseType or Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface SetFrame
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType,Fault> SetFrame(SetFrameRequest body)
        {
            SetFrame operation = new SetFrame();
            // SetFrame(null) posts a default SetFrameRequest.
            operation.Body = body ?? new SetFrameRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface SetVariable
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType,Fault> SetVariable()
        {
            // A default SetVariableRequest is created per call and attached through the
            // constructor.
            SetVariableRequest body = new SetVariableRequest();
            SetVariable operation = new SetVariable(body);
            Post(operation);
            // Only an acknowledgement or a Fault comes back; reading the variable afterwards takes
            // a separate QueryVariable.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface SetVariable
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType,Fault> SetVariable(SetVariableRequest body)
        {
            SetVariable operation = new SetVariable();
            // A null SetVariableRequest is replaced with a default one.
            operation.Body = body ?? new SetVariableRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface LoadProgram
        /// </summary>
        public virtual PortSet<LoadProgramResponse,Fault> LoadProgram()
        {
            // LoadProgram has its own LoadProgramResponse type, unlike the set operations above,
            // which share the default update response.
            LoadProgramRequest body = new LoadProgramRequest();
            LoadProgram operation = new LoadProgram(body);
            Post(operation);
            // The returned port yields LoadProgramResponse or Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface LoadProgram
        /// </summary>
        public virtual PortSet<LoadProgramResponse,Fault> LoadProgram(LoadProgramRequest body)
        {
            LoadProgram operation = new LoadProgram();
            // LoadProgram(null) posts a default LoadProgramRequest.
            operation.Body = body ?? new LoadProgramRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface ExecuteProgram
        /// </summary>
        public virtual PortSet<ExecuteProgramResponse,Fault> ExecuteProgram()
        {
            // ExecuteProgram is posted independently of LoadProgram; any order between the two is
            // left to the caller.
            ExecuteProgramRequest body = new ExecuteProgramRequest();
            ExecuteProgram operation = new ExecuteProgram(body);
            Post(operation);
            // The result arrives on this port as ExecuteProgramResponse or Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface ExecuteProgram
        /// </summary>
        public virtual PortSet<ExecuteProgramResponse,Fault> ExecuteProgram(ExecuteProgramRequest body)
        {
            ExecuteProgram operation = new ExecuteProgram();
            // A null ExecuteProgramRequest is replaced with a default one before posting.
            operation.Body = body ?? new ExecuteProgramRequest();
            Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface SetCapture
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType,Fault> SetCapture()
        {
            // SetCapture is the last type in the set's type list, and its helpers follow the same
            // pattern as the other set operations.
            SetCaptureRequest body = new SetCaptureRequest();
            SetCapture operation = new SetCapture(body);
            Post(operation);
            // Success arrives as DefaultUpdateResponseType, failure as a Fault.
            return operation.ResponsePort;
        }

        /// <summary>
        /// Interface SetCapture
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType,Fault> SetCapture(SetCaptureRequest body)
        {
            SetCapture operation = new SetCapture();
            // SetCapture(null) posts a default SetCaptureRequest, which keeps the null rule the
            // same for every body-taking helper in the port set.
            operation.Body = body ?? new SetCaptureRequest();
            Post(operation);
            return operation.ResponsePort;
        }
    }


    /// <summary>
    /// GetOperation
    /// </summary>
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<InterfaceState, Fault>>
    {
        /// <summary>
        /// GetOperation
        /// </summary>
        public Get()
        {
        }

        /// <summary>
        /// GetOperation
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
            : 
                base(body)
        {
        }

        /// <summary>
        /// GetOperation
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, PortSet<InterfaceState, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// QueryFrame Operation
    /// </summary>
    [DisplayName("GetFrame")]
    [Description("Gets the most recently captured frame.")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class QueryFrame : Query<QueryFrameRequest, PortSet<QueryFrameResponse, Fault>>
    {
        /// <summary>
        /// QueryFrame Operation
        /// </summary>
        public QueryFrame()
        {
        }

        /// <summary>
        /// QueryFrame Operation
        /// </summary>
        public QueryFrame(QueryFrameRequest body)
            : 
                base(body)
        {
        }

        /// <summary>
        /// QueryFrame Operation
        /// </summary>
        public QueryFrame(QueryFrameRequest body, PortSet<QueryFrameResponse, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// QueryVariable Operation
    /// </summary>
    [DisplayName("GetVariable")]
    [Description("Gets the most recently value of specified variable.")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class QueryVariable : Query<QueryVariableRequest, PortSet<QueryVariableResponse, Fault>>
    {
        /// <summary>
        /// QueryVariable Operation
        /// </summary>
        public QueryVariable()
        {
        }

        /// <summary>
        /// QueryVariable Operation
        /// </summary>
        public QueryVariable(QueryVariableRequest body)
            : 
                base(body)
        {
        }

        /// <summary>
        /// QueryVariable Operation
        /// </summary>
        public QueryVariable(QueryVariableRequest body, PortSet<QueryVariableResponse, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// QueryVariables Operation
    /// </summary>
    [DisplayName("GetVariables")]
    [Description("Gets multiple variable values.")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class QueryVariables : Query<QueryVariablesRequest, PortSet<QueryVariablesResponse, Fault>>
    {
        /// <summary>
        /// QueryVariables Operation
        /// </summary>
        public QueryVariables()
        {
        }

        /// <summary>
        /// QueryVariables Operation
        /// </summary>
        public QueryVariables(QueryVariablesRequest body)
            : 
                base(body)
        {
        }

        /// <summary>
        /// QueryVariables Operation
        /// </summary>
        public QueryVariables(QueryVariablesRequest body, PortSet<QueryVariablesResponse, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// UpdateFrame Operation
    /// </summary>
    [DisplayName("NewFrame")]
    [Description("Indicates when a new frame has been captured.")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class UpdateFrame : Microsoft.Dss.ServiceModel.Dssp.Update<UpdateFrameRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// UpdateFrame Operation
        /// </summary>
        public UpdateFrame()
        {
        }

        /// <summary>
        /// UpdateFrame Operation
        /// </summary>
        public UpdateFrame(UpdateFrameRequest body)
            : 
                base(body)
        {
        }

        /// <summary>
        /// UpdateFrame Operation
        /// </summary>
        public UpdateFrame(UpdateFrameRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }


    /// <summary>
    /// SubscribeOperation
    /// </summary>
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// SubscribeOperation
        /// </summary>
        public Subscribe()
        {
        }

        /// <summary>
        /// SubscribeOperation
        /// </summary>
        public Subscribe(SubscribeRequestType body) : base(body)
        {
        }

        /// <summary>
        /// SubscribeOperation
        /// </summary>
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
}
