using System;
using Microsoft.Dss.Core.Attributes;
using System.Xml.Serialization;


using W3C.Soap;
using Microsoft.Dss.Core;

using System.Collections.Generic;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.Services.ContractManager;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.Services.SubscriptionManager;
using soap = W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using xml = System.Xml;

namespace NormeNo.RenmeLin.Proxy
{
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {

#region Public Constants

        /// <summary>
        /// The same string is used as the XmlRoot namespace of RenmeLinState; change both together.
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/07/renmelin.html";

#endregion

#region Contract Load Helpers
        public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            ServiceSummaryLoader loader = new ServiceSummaryLoader();
            // Summaries are read from the assembly that holds Contract, so the service types must
            // live there.
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }
#endregion

#region Contract Service Factory
        /// <summary>
        /// Create Service At Default Location
        /// </summary>
        /// <param name="contructorServicePort">Constructor Port</param>
        /// <param name="partners">Array of partners required by the service</param>
        /// <returns>Constructor Result</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> returnValue = new DsspResponsePort<CreateResponse>();

            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier);
            // A null array leaves PartnerList unset, while calling with no partners passes an
            // empty array and yields an empty list.
            if (partners != null)
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }

            // The reply port travels inside the message, so the constructor answers on
            // returnValue.
            Create create = new Create(serviceInfo, returnValue);
            contructorServicePort.Post(create);

            // The port is returned right after posting, before the constructor has replied;
            // callers receive the CreateResponse or a fault on it.
            return returnValue;
        }

        /// <summary>
        /// Create Service At Default Location
        /// </summary>
        /// <param name="contructorServicePort">Constructor Port</param>
        /// <returns>Constructor Result</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // A null argument is passed as the params array itself, so the partner list stays
            // unset.
            return CreateService(contructorServicePort, null);
        }
#endregion
    }


    /// <summary>
    /// RenmeLin State
    /// </summary>
    [DataContract()]
    [XmlRoot("RenmeLinState", Namespace="http://schemas.tempuri.org/2007/07/renmelin.html")]
    public class RenmeLinState : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            RenmeLinState targetTyped = target as RenmeLinState;
            // Any target that is not a RenmeLinState, including null, is rejected.
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public virtual Object Clone()
        {
            // override this
            return this;
        }

        /// <summary>
        /// Serializes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public virtual void Serialize(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Deserializes the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // No bytes are read, matching Serialize, which writes none for this field-less state.
            return this;
        }
    }

}
