/*
 * Frames posted with SetFrame are handed to one analysis program, and clients can read or change
 * that program's variables, load or run program text, and subscribe to per-frame notices. Handlers
 * that change _program, _state or the capture flags are declared Exclusive, and those that only
 * read them are declared Concurrent. SetCapture must come before SetFrame if that frame's image is
 * to be kept for QueryFrame or its variables copied into the state. Each SetFrame sends an
 * UpdateFrame through the subscription manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using Analysis;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;

using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace NormeNo
{
    /// <summary>
    /// Interface Operations Port; the same operations as the proxy's, so each proxy operation
    /// reaches the one of its name.
    /// </summary>
    [ServicePort]
    public class InterfaceOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, HttpGet, HttpPost, HttpQuery, QueryFrame, QueryVariable, QueryVariables, UpdateFrame, Subscribe, SetFrame, SetVariable, LoadProgram, ExecuteProgram, SetCapture>
    {
    }

    /// <summary>
    /// Each operation pairs a request body with a reply port that gets either its response type or
    /// a Fault.
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<InterfaceState, Fault>> { }
    public class QueryFrame : Query<QueryFrameRequest, PortSet<QueryFrameResponse, Fault>> { }
    public class QueryVariable : Query<QueryVariableRequest, PortSet<QueryVariableResponse, Fault>> { }
    public class QueryVariables : Query<QueryVariablesRequest, PortSet<QueryVariablesResponse, Fault>> { }
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>> { }
    public class SetFrame : Update<SetFrameRequest, PortSet<DefaultUpdateResponseType, Fault>> { }
    public class SetVariable : Update<SetVariableRequest, PortSet<DefaultUpdateResponseType, Fault>> { }
    public class LoadProgram : Query<LoadProgramRequest, PortSet<LoadProgramResponse, Fault>> { }
    public class ExecuteProgram : Query<ExecuteProgramRequest, PortSet<ExecuteProgramResponse, Fault>> { }
    public class SetCapture : Update<SetCaptureRequest, PortSet<DefaultUpdateResponseType, Fault>> { }

    /// <summary>
    /// Sent to subscribers for each processed frame.
    /// </summary>
    public class UpdateFrame : Update<UpdateFrameRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateFrame() { }
        /// <summary>
        /// SetFrameHandler uses this form to wrap the notice it submits to subscribers.
        /// </summary>
        public UpdateFrame(UpdateFrameRequest body) : base(body) { }
    }

    [DisplayName("NormeNo")]
    [Description("Hands frames to the analysis program and reads and sets its variables.")]
    [Contract(Contract.Identifier)]
    public class InterfaceService : DsspServiceBase
    {
        /// <summary>
        /// Get and HttpGet reply with this object. Variables stays null until a frame arrives while
        /// captureVariable is on, and XmlString stays null until a load or execute succeeds.
        /// </summary>
        InterfaceState _state = new InterfaceState();
        /// <summary>
        /// The one analysis program that every handler reads or changes.
        /// </summary>
        AnalysisProgram _program = new AnalysisProgram();

        /// <summary>
        /// The last frame kept while captureImage is on, for QueryFrame.
        /// </summary>
        QueryFrameResponse _frame;
        /// <summary>
        /// Both flags start false, so frames are neither kept nor have their variables copied until
        /// SetCapture turns them on.
        /// </summary>
        bool _captureImage;
        bool _captureVariable;

        [ServicePort("/normeno")]
        InterfaceOperations _mainPort = new InterfaceOperations();

        /// <summary>
        /// The manager is created with the service. SubscribeHandler adds subscribers to it, and
        /// SetFrameHandler submits notices to it.
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        public InterfaceService(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet get)
        {
            get.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetCaptureHandler(SetCapture setCapture)
        {
            // Both flags are replaced together. Turning captureImage off stops new frames from
            // being kept but leaves the last kept _frame for QueryFrame.
            _captureImage = setCapture.Body.captureImage;
            _captureVariable = setCapture.Body.captureVariable;
            setCapture.ResponsePort.Post(new DefaultUpdateResponseType());
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetFrameHandler(SetFrame setFrame)
        {
            SetFrameRequest frame = setFrame.Body;
            // Every frame reaches the program and updates the state's size and time, whatever the
            // capture flags are.
            _program.SetFrame(frame.Format, frame.Size, frame.pixels, frame.TimeStamp);
            _state.Size = frame.Size;
            _state.TimeStamp = frame.TimeStamp;
            if (_captureImage)
            {
                // Each kept frame gets a new response object, so a reply already posted is not
                // changed later. The pixel array is the request's own array.
                _frame = new QueryFrameResponse();
                _frame.Format = frame.Format;
                _frame.Size = frame.Size;
                _frame.Frame = frame.pixels;
                _frame.TimeStamp = frame.TimeStamp;
            }
            if (_captureVariable)
            {
                // The list is rebuilt from the program's variables in first-set order. For
                // example, setting a=1 and then b=2 gives [a=1, b=2].
                List<VariableInstance> variables = new List<VariableInstance>();
                foreach (KeyValuePair<string, string> pair in _program.Variables)
                {
                    VariableInstance variable = new VariableInstance();
                    variable.Name = pair.Key;
                    variable.Value = pair.Value;
                    variables.Add(variable);
                }
                _state.Variables = variables;
            }

            // The notice carries only the timestamp. Subscribers that want the image or the
            // variables must send QueryFrame or Get.
            UpdateFrameRequest update = new UpdateFrameRequest();
            update.TimeStamp = frame.TimeStamp;
            _subMgrPort.Post(new submgr.Submit(new UpdateFrame(update)));
            setFrame.ResponsePort.Post(new DefaultUpdateResponseType());
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> QueryFrameHandler(QueryFrame query)
        {
            // Before any frame is captured, an empty response is returned.
            query.ResponsePort.Post(_frame ?? new QueryFrameResponse());
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetVariableHandler(SetVariable set)
        {
            // A name not set before is added to the program's variables. It reaches
            // _state.Variables only with the next frame that arrives while captureVariable is on.
            _program.SetVariable(set.Body.Variable.Name, set.Body.Variable.Value);
            set.ResponsePort.Post(new DefaultUpdateResponseType());
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> QueryVariableHandler(QueryVariable query)
        {
            QueryVariableResponse response = new QueryVariableResponse();
            response.Name = query.Body.Name;
            // The response echoes the name asked for. Value is null for a name the program has
            // never set.
            response.Value = _program.GetVariable(query.Body.Name);
            query.ResponsePort.Post(response);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> QueryVariablesHandler(QueryVariables query)
        {
            QueryVariablesResponse response = new QueryVariablesResponse();
            response._values = new List<string>();
            // Values come back in the order of the names asked. For example, names [a, x] with
            // only a set give [a's value, null], and a name asked twice appears twice.
            foreach (string name in query.Body._names)
                response._values.Add(_program.GetVariable(name));
            query.ResponsePort.Post(response);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> LoadProgramHandler(LoadProgram load)
        {
            LoadProgramResponse response = new LoadProgramResponse();
            // The state takes the program text only when Error is empty, so a failed load leaves
            // the earlier XmlString in place.
            response.Error = _program.LoadProgram(load.Body.Filename);
            if (response.Error.Length == 0) _state.XmlString = _program.Source;
            load.ResponsePort.Post(response);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ExecuteProgramHandler(ExecuteProgram execute)
        {
            ExecuteProgramResponse response = new ExecuteProgramResponse();
            response.Error = _program.Execute(execute.Body.Source);
            // As with loading, only a successful run replaces the XmlString in the state.
            if (response.Error.Length == 0) _state.XmlString = _program.Source;
            execute.ResponsePort.Post(response);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            // No reply is posted here, because the subscription manager is given
            // subscribe.ResponsePort.
            _subMgrPort.Post(new submgr.Insert(subscribe.NotificationPort, subscribe.ResponsePort));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        public IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            // The default drop handler runs as the service's teardown step.
            base.DefaultDropHandler(drop);
            yield break;
        }
    }
}
