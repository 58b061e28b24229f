/*
 * Registers two conversions between the proxy and service forms of the GetVariableExample state,
 * each keyed by its source type. Neither conversion reads its input: proxy to service yields a new
 * empty service state, and service to proxy yields one shared proxy object.
 */
using System;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using ServiceState = NormeNo.GetVariableExample.GetVariableExampleState;
using ProxyState = NormeNo.GetVariableExample.Proxy.GetVariableExampleState;

namespace Dss.Transforms.TransformGetVariableExample
{
    /// <summary>
    /// Type Transforms
    /// </summary>
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Built once by the static initializer, before the static constructor calls Register.
        /// Every service-to-proxy call returns this same object, so a change to it is seen by all
        /// callers.
        /// </summary>
        static readonly ProxyState _instance_NormeNo_GetVariableExample_Proxy_GetVariableExampleState = new NormeNo.GetVariableExample.Proxy.GetVariableExampleState();

        public static object Transform_NormeNo_GetVariableExample_Proxy_GetVariableExampleState_TO_NormeNo_GetVariableExample_GetVariableExampleState(object transformFrom)
        {
            return new ServiceState();
        }

        public static object Transform_NormeNo_GetVariableExample_GetVariableExampleState_TO_NormeNo_GetVariableExample_Proxy_GetVariableExampleState(object ignore)
        {
            return _instance_NormeNo_GetVariableExample_Proxy_GetVariableExampleState;
        }

        /// <summary>
        /// Runs once, on the first use of any static member, which registers both transforms.
        /// </summary>
        static Transforms()
        {
            Register();
        }

        /// <summary>
        /// Register
        /// </summary>
        public static void Register()
        {
            AddProxyTransform(typeof(ProxyState), new Transform(Transform_NormeNo_GetVariableExample_Proxy_GetVariableExampleState_TO_NormeNo_GetVariableExample_GetVariableExampleState));
            AddSourceTransform(typeof(ServiceState), new Transform(Transform_NormeNo_GetVariableExample_GetVariableExampleState_TO_NormeNo_GetVariableExample_Proxy_GetVariableExampleState));
        }
    }
}
