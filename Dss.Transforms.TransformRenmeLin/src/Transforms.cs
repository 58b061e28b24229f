/*
 * Registers a pair of conversions between the RenmeLin state type and its proxy type, run once
 * from the static constructor; neither conversion copies any field values.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using NormeNo.RenmeLin;
using proxy = NormeNo.RenmeLin.Proxy;

namespace Dss.Transforms.TransformRenmeLin
{
    public class Transforms : TransformBase
    {
        public Transforms()
        {
        }
        static Transforms()
        {
            // Created before Register so the source-to-proxy transform cannot hand out null once
            // registered.
            _instance_NormeNo_RenmeLin_Proxy_RenmeLinState = new proxy.RenmeLinState();
            Register();
        }
        private static proxy.RenmeLinState _instance_NormeNo_RenmeLin_Proxy_RenmeLinState;

        public static object Transform_NormeNo_RenmeLin_Proxy_RenmeLinState_TO_NormeNo_RenmeLin_RenmeLinState(object transformFrom)
        {
            // The input is ignored, so every call yields a fresh default state.
            return new RenmeLinState();
        }

        public static object Transform_NormeNo_RenmeLin_RenmeLinState_TO_NormeNo_RenmeLin_Proxy_RenmeLinState(object ignore)
        {
            // Every call returns this one shared proxy object, whatever source state is passed.
            return _instance_NormeNo_RenmeLin_Proxy_RenmeLinState;
        }

        public static void Register()
        {
            AddProxyTransform(typeof(proxy.RenmeLinState), new Transform(Transform_NormeNo_RenmeLin_Proxy_RenmeLinState_TO_NormeNo_RenmeLin_RenmeLinState));
            AddSourceTransform(typeof(RenmeLinState), new Transform(Transform_NormeNo_RenmeLin_RenmeLinState_TO_NormeNo_RenmeLin_Proxy_RenmeLinState));
        }
    }
}
