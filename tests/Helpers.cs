using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using W3C.Soap;
using Xunit;

// The tests share the one simulated world and the console, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Wait
    {
        const int TimeOut = 10000;

        /// <summary>
        /// The reply on the port; the test fails on a Fault or when none comes in time.
        /// </summary>
        public static T For<T>(PortSet<T, Fault> port)
        {
            object reply = Reply(port);
            Fault fault = reply as Fault;
            Assert.True(fault == null, fault == null ? null : fault.Reason);
            return (T)reply;
        }

        public static Fault ForFault<T>(PortSet<T, Fault> port)
        {
            return Assert.IsType<Fault>(Reply(port));
        }

        static object Reply<T>(PortSet<T, Fault> port)
        {
            object reply = null;
            Until(delegate
            {
                T item;
                Fault fault;
                if (((Port<T>)port).Test(out item)) reply = item;
                else if (((Port<Fault>)port).Test(out fault)) reply = fault;
                return reply != null;
            });
            return reply;
        }

        /// <summary>
        /// Polls the condition until it holds; the test fails when it does not in time.
        /// </summary>
        public static void Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > TimeOut) throw new TimeoutException("Waited in vain");
                Thread.Sleep(5);
            }
        }
    }

    static class Nodes
    {
        /// <summary>
        /// A node that has loaded the program's assemblies, as the host loads those of its folder.
        /// </summary>
        public static DssNode Create()
        {
            DssNode node = new DssNode();
            Type[] parts = new Type[]
            {
                typeof(NormeNo.RenmeLin.Proxy.Contract), typeof(Dss.Transforms.TransformGetVariableExample.Transforms),
                typeof(NormeNo.Proxy.Contract), typeof(Dss.Transforms.TransformNormeNo.Transforms), typeof(NormeNo.RenmeLin.RenmeLinService),
                typeof(Dss.Transforms.TransformRenmeLin.Transforms), typeof(NormeNo.InterfaceService)
            };
            foreach (Type part in parts) node.Load(part.Assembly);
            return node;
        }
    }
}
