// Stand-in for the service runtime's service base and subscription manager (namespaces
// Microsoft.Dss.ServiceModel.DsspServiceBase and Microsoft.Dss.Services.SubscriptionManager),
// written from the calls this project makes. Handlers are run through an interleave: an
// exclusive handler never overlaps another handler of its service, and a teardown handler
// ends the service.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;

namespace Microsoft.Dss.ServiceModel.DsspServiceBase
{
    /// <summary>
    /// What the node hands to a new service: itself and the service's info.
    /// </summary>
    public class DsspServiceCreationPort
    {
        readonly DssNode _node;
        readonly ServiceInfoType _serviceInfo;

        internal DsspServiceCreationPort(DssNode node, ServiceInfoType serviceInfo)
        {
            _node = node;
            _serviceInfo = serviceInfo;
        }

        internal DssNode Node { get { return _node; } }

        internal ServiceInfoType ServiceInfo { get { return _serviceInfo; } }
    }

    public abstract class DsspServiceBase
    {
        public enum LogGroups
        {
            Console
        }

        readonly DssNode _node;
        readonly ServiceInfoType _serviceInfo;
        readonly Interleave _interleave = new Interleave();
        volatile bool _ended;

        protected DsspServiceBase(DsspServiceCreationPort creationPort)
        {
            _node = creationPort.Node;
            _serviceInfo = creationPort.ServiceInfo;
        }

        public ServiceInfoType ServiceInfo { get { return _serviceInfo; } }

        protected ConstructorPort ConstructorPort { get { return _node.ConstructorPort; } }

        internal FieldInfo MainPortField
        {
            get
            {
                foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Attribute.IsDefined(field, typeof(ServicePortAttribute))) return field;
                throw new InvalidOperationException(GetType().FullName + " has no [ServicePort] field");
            }
        }

        internal IPort MainPort { get { return (IPort)MainPortField.GetValue(this); } }

        internal void Begin()
        {
            Start();
        }

        /// <summary>
        /// Activates each [ServiceHandler] method on the main port, for its parameter's operation;
        /// an operation that no handler takes gets the default answer.
        /// </summary>
        protected virtual void Start()
        {
            IPort mainPort = MainPort;
            List<PortBase> handled = new List<PortBase>();
            foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ServiceHandlerAttribute attribute = (ServiceHandlerAttribute)Attribute.GetCustomAttribute(method, typeof(ServiceHandlerAttribute));
                if (attribute == null) continue;
                PortBase port = CcrRuntime.PortFor(mainPort, method.GetParameters()[0].ParameterType);
                handled.Add(port);
                Serve(port, attribute.Behavior, method);
            }
            foreach (PortBase port in CcrRuntime.PortsOf(mainPort))
                if (!handled.Contains(port)) Serve(port, ServiceHandlerBehavior.Concurrent, null);
        }

        /// <summary>
        /// Runs each operation that arrives on the port through the interleave: by the handler,
        /// or with the default answer when there is none.
        /// </summary>
        void Serve(PortBase port, ServiceHandlerBehavior behavior, MethodInfo handler)
        {
            port.Register(new ActionReceiver(true, null, delegate(object operation)
            {
                _interleave.Submit(behavior, delegate(Handler<Exception> done)
                {
                    if (handler != null) RunHandler(handler, operation, done);
                    else
                    {
                        DefaultAnswer(operation);
                        done(null);
                    }
                }, delegate { Reply(operation, Fail("the service has ended")); });
            }));
        }

        /// <summary>
        /// A lookup is answered with the service's info; any other operation with a Fault.
        /// </summary>
        void DefaultAnswer(object operation)
        {
            DsspDefaultLookup lookup = operation as DsspDefaultLookup;
            if (lookup != null) lookup.ResponsePort.Post(new LookupResponse(_serviceInfo));
            else Reply(operation, Fail(GetType().Name + " has no handler for " + operation.GetType().Name));
        }

        void RunHandler(MethodInfo handler, object operation, Handler<Exception> done)
        {
            Handler<Exception> finish = delegate(Exception error)
            {
                if (error != null)
                {
                    Console.WriteLine("{0}: {1} failed: {2}", GetType().Name, handler.Name, error);
                    Reply(operation, Fault.FromException(error));
                }
                done(error);
            };
            object result;
            try
            {
                result = handler.Invoke(this, new object[] { operation });
            }
            catch (TargetInvocationException ex)
            {
                finish(ex.InnerException);
                return;
            }
            IEnumerator<ITask> iterator = result as IEnumerator<ITask>;
            if (iterator == null) finish(null);
            else CcrRuntime.RunIterator(iterator, finish);
        }

        static void Reply(object operation, Fault fault)
        {
            DsspOperation dsspOperation = operation as DsspOperation;
            if (dsspOperation != null) dsspOperation.ResponsePortObject.PostUnknownType(fault);
        }

        static Fault Fail(string reason)
        {
            Fault fault = new Fault();
            fault.Reason = reason;
            return fault;
        }

        /// <summary>
        /// Activates the tasks, unless the service has ended.
        /// </summary>
        protected void Activate(params ITask[] tasks)
        {
            if (_ended) return;
            foreach (ITask task in tasks) task.Activate(null);
        }

        protected Port<DateTime> TimeoutPort(int milliseconds)
        {
            return CcrRuntime.TimeoutPort(milliseconds);
        }

        protected void SpawnIterator(IteratorHandler handler)
        {
            CcrRuntime.RunIterator(handler(), delegate(Exception error)
            {
                if (error != null) Console.WriteLine("{0}: {1} failed: {2}", GetType().Name, handler.Method.Name, error);
            });
        }

        /// <summary>
        /// Asks the node to start a service of the contract, with the given partners.
        /// </summary>
        protected DsspResponsePort<CreateResponse> CreateService(string contract, params PartnerType[] partners)
        {
            return ConstructorPort.Create(contract, partners);
        }

        /// <summary>
        /// In this stub the group argument is ignored and the message and fault reason are printed
        /// to the console, unlike DSS, which writes the entry to the node's log.
        /// </summary>
        protected void LogError(LogGroups group, string message, Fault fault)
        {
            Console.WriteLine("{0}: {1}: {2}", GetType().Name, message, fault == null ? null : fault.Reason);
        }

        /// <summary>
        /// Ends the service: it leaves the node, activates nothing more, and the drop is answered.
        /// </summary>
        protected void DefaultDropHandler(DsspDefaultDrop drop)
        {
            _ended = true;
            _node.Remove(this);
            drop.ResponsePort.Post(new DefaultDropResponseType());
        }
    }

    /// <summary>
    /// Runs submitted handlers in order of arrival: concurrent ones side by side, an exclusive one
    /// alone. After a teardown handler has run, whatever arrives is refused.
    /// </summary>
    internal class Interleave
    {
        class Entry
        {
            public ServiceHandlerBehavior Behavior;
            public Handler<Handler<Exception>> Run;
            public Handler<object> Refuse;

            public bool Exclusive { get { return Behavior != ServiceHandlerBehavior.Concurrent; } }
        }

        readonly Queue<Entry> _waiting = new Queue<Entry>();
        int _running;
        bool _exclusive;
        bool _closed;

        public void Submit(ServiceHandlerBehavior behavior, Handler<Handler<Exception>> run, Handler<object> refuse)
        {
            Entry entry = new Entry();
            entry.Behavior = behavior;
            entry.Run = run;
            entry.Refuse = refuse;
            lock (_waiting)
            {
                if (!_closed)
                {
                    _waiting.Enqueue(entry);
                    entry = null;
                }
            }
            if (entry != null) entry.Refuse(null);
            Drain();
        }

        void Drain()
        {
            List<Entry> start = new List<Entry>();
            List<Entry> refused = new List<Entry>();
            lock (_waiting)
            {
                while (_closed && _waiting.Count > 0) refused.Add(_waiting.Dequeue());
                while (_waiting.Count > 0 && !_exclusive)
                {
                    Entry next = _waiting.Peek();
                    if (next.Exclusive)
                    {
                        if (_running > 0) break;
                        _exclusive = true;
                    }
                    _running++;
                    start.Add(_waiting.Dequeue());
                }
            }
            foreach (Entry entry in refused) entry.Refuse(null);
            foreach (Entry entry in start)
            {
                Entry started = entry;
                ThreadPool.QueueUserWorkItem(delegate { started.Run(delegate { Finished(started); }); });
            }
        }

        void Finished(Entry entry)
        {
            lock (_waiting)
            {
                _running--;
                if (entry.Exclusive) _exclusive = false;
                if (entry.Behavior == ServiceHandlerBehavior.Teardown) _closed = true;
            }
            Drain();
        }
    }
}

namespace Microsoft.Dss.Services.SubscriptionManager
{
    using Microsoft.Dss.ServiceModel.DsspServiceBase;

    public sealed class Contract
    {
        public const string Identifier = "http://schemas.tempuri.org/dss/subscriptionmanager.html";
    }

    /// <summary>
    /// Adds a subscriber's notification port; answered with SubscribeResponseType.
    /// </summary>
    public class Insert : DsspOperation<IPort, PortSet<SubscribeResponseType, Fault>>
    {
        public Insert(IPort body, PortSet<SubscribeResponseType, Fault> responsePort) : base(body, responsePort) { }
    }

    /// <summary>
    /// Sends a notification operation to every subscriber.
    /// </summary>
    public class Submit : DsspOperation<object, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public Submit(object body) : base(body) { }
    }

    public class SubscriptionManagerPort : PortSet<Insert, Submit>
    {
    }

    [Contract(Contract.Identifier)]
    public class SubscriptionManagerService : DsspServiceBase
    {
        readonly List<IPort> _subscribers = new List<IPort>();

        [ServicePort("/subscriptionmanager")]
        SubscriptionManagerPort _mainPort = new SubscriptionManagerPort();

        public SubscriptionManagerService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public void InsertHandler(Insert insert)
        {
            _subscribers.Add(insert.Body);
            insert.ResponsePort.Post(new SubscribeResponseType());
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public void SubmitHandler(Submit submit)
        {
            foreach (IPort subscriber in _subscribers) subscriber.PostUnknownType(submit.Body);
            submit.ResponsePort.Post(new DefaultUpdateResponseType());
        }
    }
}
