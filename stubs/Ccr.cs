// Stand-in for the concurrency runtime (namespace Microsoft.Ccr.Core), written from the calls
// this project makes: ports and port sets, Receive and Choice arbiters, and iterator handlers
// that yield an arbiter and resume once it has run. Handlers run on the .NET thread pool.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Ccr.Core
{
    public delegate void Handler<T0>(T0 parameter);

    public delegate IEnumerator<ITask> IteratorHandler();

    /// <summary>
    /// A port that takes an item whose type is only known when it is posted.
    /// </summary>
    public interface IPort
    {
        void PostUnknownType(object item);
    }

    /// <summary>
    /// An arbiter. Activating it registers its receivers; done, when given, runs after its
    /// handler has run, with the exception that the handler threw or null.
    /// </summary>
    public interface ITask
    {
        void Activate(Handler<Exception> done);
    }

    /// <summary>
    /// Takes an item off a port. Claim decides whether this receiver takes the next item; a
    /// one-shot receiver claims once, and the branches of a choice share one claim.
    /// </summary>
    internal abstract class Receiver
    {
        readonly bool _persistent;
        readonly Once _once;

        protected Receiver(bool persistent, Once once)
        {
            _persistent = persistent;
            _once = once ?? new Once();
        }

        public bool Persistent { get { return _persistent; } }

        public bool Claim() { return _persistent || _once.Take(); }

        public abstract void Deliver(object item);
    }

    internal class Once
    {
        int _taken;

        public bool Take() { return Interlocked.Exchange(ref _taken, 1) == 0; }
    }

    /// <summary>
    /// Runs a typed handler on the thread pool, then reports to done.
    /// </summary>
    internal class HandlerReceiver<T> : Receiver
    {
        readonly Handler<T> _handler;
        readonly Handler<Exception> _done;

        public HandlerReceiver(bool persistent, Once once, Handler<T> handler, Handler<Exception> done)
            : base(persistent, once)
        {
            _handler = handler;
            _done = done;
        }

        public override void Deliver(object item)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Exception error = null;
                try { _handler((T)item); }
                catch (Exception ex) { error = ex; }
                if (_done != null) _done(error);
                else if (error != null) Console.WriteLine("Handler failed: {0}", error);
            });
        }
    }

    /// <summary>
    /// Hands the item over on the posting thread, so items keep their order.
    /// </summary>
    internal class ActionReceiver : Receiver
    {
        readonly Handler<object> _action;

        public ActionReceiver(bool persistent, Once once, Handler<object> action)
            : base(persistent, once)
        {
            _action = action;
        }

        public override void Deliver(object item) { _action(item); }
    }

    public abstract class PortBase : IPort
    {
        internal abstract Type ItemType { get; }

        internal abstract void Register(Receiver receiver);

        public abstract void PostUnknownType(object item);
    }

    public class Port<T> : PortBase
    {
        readonly Queue<T> _items = new Queue<T>();
        readonly List<Receiver> _receivers = new List<Receiver>();

        internal override Type ItemType { get { return typeof(T); } }

        public virtual void Post(T item)
        {
            Receiver taker;
            lock (_items)
            {
                taker = Take();
                if (taker == null)
                {
                    _items.Enqueue(item);
                    return;
                }
            }
            taker.Deliver(item);
        }

        public override void PostUnknownType(object item)
        {
            Post((T)item);
        }

        /// <summary>
        /// Takes the oldest waiting item, if there is one.
        /// </summary>
        public virtual bool Test(out T item)
        {
            lock (_items)
            {
                if (_items.Count > 0)
                {
                    item = _items.Dequeue();
                    return true;
                }
            }
            item = default(T);
            return false;
        }

        // The first receiver that claims the item takes it; spent receivers leave the list.
        Receiver Take()
        {
            for (int i = 0; i < _receivers.Count; )
            {
                Receiver receiver = _receivers[i];
                bool claimed = receiver.Claim();
                if (!claimed || !receiver.Persistent) _receivers.RemoveAt(i); else i++;
                if (claimed) return receiver;
            }
            return null;
        }

        internal override void Register(Receiver receiver)
        {
            List<T> taken = new List<T>();
            lock (_items)
            {
                bool spent = false;
                while (_items.Count > 0 && !spent)
                {
                    spent = !receiver.Claim();
                    if (!spent)
                    {
                        taken.Add(_items.Dequeue());
                        spent = !receiver.Persistent;
                    }
                }
                if (!spent) _receivers.Add(receiver);
            }
            foreach (T item in taken) receiver.Deliver(item);
        }
    }

    /// <summary>
    /// Ports for several item types; the typed classes with Post for each type are in PortSets.cs.
    /// </summary>
    public class PortSet : IPort
    {
        readonly PortBase[] _ports;

        public PortSet(params Type[] types)
        {
            _ports = new PortBase[types.Length];
            for (int i = 0; i < types.Length; i++)
                _ports[i] = (PortBase)Activator.CreateInstance(typeof(Port<>).MakeGenericType(types[i]));
        }

        internal PortBase[] Ports { get { return _ports; } }

        internal PortBase PortFor(Type type)
        {
            foreach (PortBase port in _ports)
                if (port.ItemType == type) return port;
            foreach (PortBase port in _ports)
                if (port.ItemType.IsAssignableFrom(type)) return port;
            return null;
        }

        public void PostUnknownType(object item)
        {
            PortBase port = PortFor(item.GetType());
            if (port == null) throw new ArgumentException(GetType().Name + " does not carry " + item.GetType().FullName);
            port.PostUnknownType(item);
        }
    }

    public static class Arbiter
    {
        public static ITask Receive<T>(bool persist, Port<T> port, Handler<T> handler)
        {
            return new ReceiveTask<T>(persist, port, handler);
        }

        public static ITask Choice<T0, T1>(PortSet<T0, T1> resultPort, Handler<T0> handler0, Handler<T1> handler1)
        {
            return new ChoiceTask<T0, T1>(resultPort, handler0, handler1);
        }
    }

    internal class ReceiveTask<T> : ITask
    {
        readonly bool _persist;
        readonly Port<T> _port;
        readonly Handler<T> _handler;

        public ReceiveTask(bool persist, Port<T> port, Handler<T> handler)
        {
            _persist = persist;
            _port = port;
            _handler = handler;
        }

        public void Activate(Handler<Exception> done)
        {
            _port.Register(new HandlerReceiver<T>(_persist, null, _handler, _persist ? null : done));
        }
    }

    /// <summary>
    /// Runs the handler of whichever port gets an item first, and only that one.
    /// </summary>
    internal class ChoiceTask<T0, T1> : ITask
    {
        readonly PortSet<T0, T1> _ports;
        readonly Handler<T0> _handler0;
        readonly Handler<T1> _handler1;

        public ChoiceTask(PortSet<T0, T1> ports, Handler<T0> handler0, Handler<T1> handler1)
        {
            _ports = ports;
            _handler0 = handler0;
            _handler1 = handler1;
        }

        public void Activate(Handler<Exception> done)
        {
            Once once = new Once();
            _ports.Ports[0].Register(new HandlerReceiver<T0>(false, once, _handler0, done));
            _ports.Ports[1].Register(new HandlerReceiver<T1>(false, once, _handler1, done));
        }
    }

    /// <summary>
    /// Helpers that the service runtime stand-in shares.
    /// </summary>
    internal static class CcrRuntime
    {
        static readonly List<Timer> PendingTimers = new List<Timer>();

        /// <summary>
        /// Steps an iterator: each task it yields is activated, and the iterator goes on once
        /// that task's handler has run. done gets the first exception, or null at the end.
        /// </summary>
        public static void RunIterator(IEnumerator<ITask> iterator, Handler<Exception> done)
        {
            ITask next;
            try
            {
                if (!iterator.MoveNext())
                {
                    done(null);
                    return;
                }
                next = iterator.Current;
            }
            catch (Exception ex)
            {
                done(ex);
                return;
            }
            next.Activate(delegate(Exception error)
            {
                if (error != null) done(error);
                else RunIterator(iterator, done);
            });
        }

        /// <summary>
        /// A port that receives the time once, after the given number of milliseconds.
        /// </summary>
        public static Port<DateTime> TimeoutPort(int milliseconds)
        {
            Port<DateTime> port = new Port<DateTime>();
            Timer timer = null;
            lock (PendingTimers)
            {
                timer = new Timer(delegate
                {
                    lock (PendingTimers) PendingTimers.Remove(timer);
                    timer.Dispose();
                    port.Post(DateTime.Now);
                });
                PendingTimers.Add(timer);
                timer.Change(milliseconds, Timeout.Infinite);
            }
            return port;
        }

        public static PortBase[] PortsOf(IPort port)
        {
            PortSet set = port as PortSet;
            return set != null ? set.Ports : new PortBase[] { (PortBase)port };
        }

        public static PortBase PortFor(IPort port, Type type)
        {
            PortSet set = port as PortSet;
            return set != null ? set.PortFor(type) : (PortBase)port;
        }

        /// <summary>
        /// Hands the first item that reaches any port of from to the action, once.
        /// </summary>
        public static void ReceiveOnce(IPort from, Handler<object> action)
        {
            Once once = new Once();
            foreach (PortBase port in PortsOf(from))
                port.Register(new ActionReceiver(false, once, action));
        }
    }
}
