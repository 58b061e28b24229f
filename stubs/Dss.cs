// Stand-in for the service runtime's contract types (namespaces Microsoft.Dss.*, W3C.Soap and
// W3C.Xml), written from the calls this project makes: attributes, DSSP operations and their
// request and response types, faults, transforms and the serialization helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.Core.Attributes
{
    public delegate object Transform(object transformFrom);

    /// <summary>
    /// Only two policies exist in this stub. The runtime's enum also has UseExisting and
    /// UsePartnerListEntry.
    /// </summary>
    public enum PartnerCreationPolicy
    {
        CreateAlways,
        UseExistingOrCreate
    }

    public enum ServiceHandlerBehavior
    {
        Concurrent,
        Exclusive,
        Teardown
    }

    public class DataContractAttribute : Attribute
    {
    }

    public class DataMemberAttribute : Attribute
    {
        bool _isRequired;

        public bool IsRequired { get { return _isRequired; } set { _isRequired = value; } }
    }

    /// <summary>
    /// Names the contract that a service class implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ContractAttribute : Attribute
    {
        readonly string _identifier;

        public ContractAttribute(string identifier) { _identifier = identifier; }

        public string Identifier { get { return _identifier; } }
    }

    /// <summary>
    /// Marks a service's main port field (with its path), or a class that is an operations port.
    /// </summary>
    public class ServicePortAttribute : Attribute
    {
        readonly string _path;
        bool _allowMultipleInstances = true;

        public ServicePortAttribute() { }

        public ServicePortAttribute(string path) { _path = path; }

        public string Path { get { return _path; } }

        public bool AllowMultipleInstances { get { return _allowMultipleInstances; } set { _allowMultipleInstances = value; } }
    }

    /// <summary>
    /// Marks a port field that the runtime connects, before Start, to a service of Contract.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PartnerAttribute : Attribute
    {
        readonly string _name;
        string _contract;
        PartnerCreationPolicy _creationPolicy;

        public PartnerAttribute(string name) { _name = name; }

        public string Name { get { return _name; } }

        public string Contract { get { return _contract; } set { _contract = value; } }

        public PartnerCreationPolicy CreationPolicy { get { return _creationPolicy; } set { _creationPolicy = value; } }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ServiceHandlerAttribute : Attribute
    {
        readonly ServiceHandlerBehavior _behavior;

        public ServiceHandlerAttribute(ServiceHandlerBehavior behavior) { _behavior = behavior; }

        public ServiceHandlerBehavior Behavior { get { return _behavior; } }
    }
}

namespace Microsoft.Dss.Core
{
    public interface IBinarySerializable
    {
        void Serialize(BinaryWriter writer);

        object Deserialize(BinaryReader reader);
    }

    public interface IDssSerializable : IBinarySerializable, ICloneable
    {
        void CopyTo(IDssSerializable target);
    }
}

namespace Microsoft.Dss.Core.Transforms
{
    /// <summary>
    /// Base of the transform classes. Each registers, in its static constructor, the delegates
    /// that turn a proxy type into its service type and back; a type registered twice keeps
    /// the last delegate.
    /// </summary>
    public abstract class TransformBase
    {
        static readonly Dictionary<Type, Transform> Transforms = new Dictionary<Type, Transform>();

        public static void AddProxyTransform(Type proxyType, Transform transform)
        {
            lock (Transforms) Transforms[proxyType] = transform;
        }

        public static void AddSourceTransform(Type sourceType, Transform transform)
        {
            lock (Transforms) Transforms[sourceType] = transform;
        }

        /// <summary>
        /// The delegate registered for a proxy or service type, or null.
        /// </summary>
        public static Transform GetTransform(Type from)
        {
            Transform transform;
            lock (Transforms) Transforms.TryGetValue(from, out transform);
            return transform;
        }

        /// <summary>
        /// The value converted by the transform registered for its type; values of other types
        /// (the runtime's own, faults) pass as they are.
        /// </summary>
        internal static object Apply(object value)
        {
            Transform transform = value == null ? null : GetTransform(value.GetType());
            return transform == null ? value : transform(value);
        }
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    /// <summary>
    /// An operation: a body and the port on which the reply is posted.
    /// </summary>
    public abstract class DsspOperation
    {
        internal abstract object BodyObject { get; set; }

        internal abstract IPort ResponsePortObject { get; }
    }

    public class DsspOperation<TBody, TResponse> : DsspOperation where TResponse : IPort, new()
    {
        TBody _body;
        TResponse _responsePort = new TResponse();

        public DsspOperation() { }

        public DsspOperation(TBody body) { _body = body; }

        public DsspOperation(TBody body, TResponse responsePort)
        {
            _body = body;
            _responsePort = responsePort;
        }

        public TBody Body { get { return _body; } set { _body = value; } }

        public TResponse ResponsePort { get { return _responsePort; } set { _responsePort = value; } }

        internal override object BodyObject { get { return _body; } set { _body = (TBody)value; } }

        internal override IPort ResponsePortObject { get { return _responsePort; } }
    }

    public class Get<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPort, new()
    {
        public Get() { }
        public Get(TBody body) : base(body) { }
        public Get(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Query<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPort, new()
    {
        public Query() { }
        public Query(TBody body) : base(body) { }
        public Query(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Update<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPort, new()
    {
        public Update() { }
        public Update(TBody body) : base(body) { }
        public Update(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Replace<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPort, new()
    {
        public Replace() { }
        public Replace(TBody body) : base(body) { }
        public Replace(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    internal interface ISubscribe
    {
        IPort NotificationPort { get; set; }
    }

    /// <summary>
    /// Subscribe carries the port on which the subscriber wants the notifications.
    /// </summary>
    public class Subscribe<TBody, TResponse> : DsspOperation<TBody, TResponse>, ISubscribe where TResponse : IPort, new()
    {
        IPort _notificationPort;

        public Subscribe() { }
        public Subscribe(TBody body) : base(body) { }
        public Subscribe(TBody body, TResponse responsePort) : base(body, responsePort) { }

        public IPort NotificationPort { get { return _notificationPort; } set { _notificationPort = value; } }
    }

    public class DsspDefaultLookup : DsspOperation<LookupRequestType, PortSet<LookupResponse, Fault>>
    {
        public DsspDefaultLookup() { }
        public DsspDefaultLookup(LookupRequestType body) : base(body) { }
    }

    public class DsspDefaultDrop : DsspOperation<DropRequestType, PortSet<DefaultDropResponseType, Fault>>
    {
        public DsspDefaultDrop() { }
        public DsspDefaultDrop(DropRequestType body) : base(body) { }
    }

    public class DsspResponsePort<T> : PortSet<T, Fault>
    {
    }

    public class LookupRequestType { }

    /// <summary>
    /// A lookup's answer: the service's contract and path.
    /// </summary>
    public class LookupResponse : ServiceInfoType
    {
        public LookupResponse(ServiceInfoType serviceInfo) : base(serviceInfo.Contract, serviceInfo.Service) { }
    }

    public class DropRequestType { }
    public class DefaultDropResponseType { }
    public class GetRequestType { }
    public class DefaultUpdateResponseType { }
    public class DefaultReplaceResponseType { }
    public class SubscribeRequestType { }
    public class SubscribeResponseType { }

    public class CreateResponse
    {
        string _service;

        public CreateResponse(string service) { _service = service; }

        /// <summary>
        /// The path of the service that was started.
        /// </summary>
        public string Service { get { return _service; } set { _service = value; } }
    }

    public class PartnerType
    {
        string _name;
        string _contract;
        string _service;

        public PartnerType(string name, string contract, string service)
        {
            _name = name;
            _contract = contract;
            _service = service;
        }

        public string Name { get { return _name; } set { _name = value; } }

        public string Contract { get { return _contract; } set { _contract = value; } }

        public string Service { get { return _service; } set { _service = value; } }
    }

    public class ServiceInfoType
    {
        string _contract;
        string _service;
        List<PartnerType> _partnerList = new List<PartnerType>();

        public ServiceInfoType(string contract) { _contract = contract; }

        public ServiceInfoType(string contract, string service)
        {
            _contract = contract;
            _service = service;
        }

        public string Contract { get { return _contract; } set { _contract = value; } }

        public string Service { get { return _service; } set { _service = value; } }

        public List<PartnerType> PartnerList { get { return _partnerList; } set { _partnerList = value; } }
    }
}

namespace Microsoft.Dss.Core.DsspHttp
{
    public class HttpGetRequestType { }
    public class HttpPostRequestType { }
    public class HttpQueryRequestType { }

    public class HttpResponseType
    {
        readonly HttpStatusCode _statusCode;
        readonly object _body;

        public HttpResponseType(HttpStatusCode statusCode, object body)
        {
            _statusCode = statusCode;
            _body = body;
        }

        public HttpStatusCode StatusCode { get { return _statusCode; } }

        public object Body { get { return _body; } }
    }

    public class HttpGet : DsspOperation<HttpGetRequestType, PortSet<HttpResponseType, Fault>>
    {
        public HttpGet() { }
        public HttpGet(HttpGetRequestType body) : base(body) { }
    }

    public class HttpPost : DsspOperation<HttpPostRequestType, PortSet<HttpResponseType, Fault>>
    {
        public HttpPost() { }
        public HttpPost(HttpPostRequestType body) : base(body) { }
    }

    public class HttpQuery : DsspOperation<HttpQueryRequestType, PortSet<HttpResponseType, Fault>>
    {
        public HttpQuery() { }
        public HttpQuery(HttpQueryRequestType body) : base(body) { }
    }
}

namespace W3C.Soap
{
    public class Fault
    {
        /// <summary>
        /// This stub's fault keeps one reason string, which FromException builds from the
        /// exception's type name, a colon and its message. The runtime's Fault follows the SOAP 1.2
        /// fault instead, with a code, a list of reason texts and a detail element.
        /// </summary>
        string _reason;

        public string Reason { get { return _reason; } set { _reason = value; } }

        public static Fault FromException(Exception exception)
        {
            Fault fault = new Fault();
            fault.Reason = exception.GetType().Name + ": " + exception.Message;
            return fault;
        }
    }
}

namespace W3C.Xml
{
    using System.Text;
    using System.Xml;

    /// <summary>
    /// An object as XML text and back, with the framework's XmlSerializer.
    /// </summary>
    public static class XmlText
    {
        public static string ToXml(object value)
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, new UTF8Encoding(false));
            writer.Formatting = Formatting.Indented;
            new XmlSerializer(value.GetType()).Serialize(writer, value);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static object FromXml(string xml, Type type)
        {
            return new XmlSerializer(type).Deserialize(new StringReader(xml));
        }
    }
}

namespace Microsoft.Dss.Services.Serializer
{
    /// <summary>
    /// Writes a value as its XML text, and a time as its 64-bit binary form.
    /// </summary>
    public static class BinarySerializationHelper
    {
        public static void SerializeAsXml(BinaryWriter writer, object value)
        {
            writer.Write(W3C.Xml.XmlText.ToXml(value));
        }

        public static object DeserializeXml(BinaryReader reader, Type type)
        {
            return W3C.Xml.XmlText.FromXml(reader.ReadString(), type);
        }

        public static void SerializeDateTime(DateTime value, BinaryWriter writer)
        {
            writer.Write(value.ToBinary());
        }

        public static DateTime DeserializeDateTime(BinaryReader reader)
        {
            return DateTime.FromBinary(reader.ReadInt64());
        }
    }

    /// <summary>
    /// Writes a serializable value as a length-prefixed block of the framework's binary format.
    /// </summary>
    public static class BinarySerializerHelper
    {
        public static void Serialize(BinaryWriter writer, object value)
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, value);
            writer.Write((int)stream.Length);
            writer.Write(stream.ToArray());
        }

        public static object Deserialize(BinaryReader reader, Type type)
        {
            byte[] block = reader.ReadBytes(reader.ReadInt32());
            object value = new BinaryFormatter().Deserialize(new MemoryStream(block));
            if (!type.IsInstanceOfType(value)) throw new InvalidDataException("Expected " + type.FullName);
            return value;
        }
    }
}

namespace Microsoft.Dss.Services.ContractModel
{
    public class ServiceSummary
    {
        string _contract;

        public string Contract { get { return _contract; } set { _contract = value; } }
    }
}

namespace Microsoft.Dss.Services.ContractManager
{
    using Microsoft.Dss.Services.ContractModel;

    public class ServiceSummaryLoader
    {
        /// <summary>
        /// One summary for each contract the assembly defines: the Identifier of each class
        /// named Contract, and the contract of each service class.
        /// </summary>
        public List<ServiceSummary> GetServiceSummaries(Assembly assembly)
        {
            List<ServiceSummary> summaries = new List<ServiceSummary>();
            List<string> seen = new List<string>();
            foreach (Type type in assembly.GetTypes())
            {
                string contract = null;
                FieldInfo identifier = type.Name == "Contract" ? type.GetField("Identifier", BindingFlags.Public | BindingFlags.Static) : null;
                ContractAttribute attribute = (ContractAttribute)Attribute.GetCustomAttribute(type, typeof(ContractAttribute));
                if (identifier != null && identifier.IsLiteral) contract = (string)identifier.GetRawConstantValue();
                else if (attribute != null) contract = attribute.Identifier;
                if (contract == null || seen.Contains(contract)) continue;
                seen.Add(contract);
                ServiceSummary summary = new ServiceSummary();
                summary.Contract = contract;
                summaries.Add(summary);
            }
            return summaries;
        }
    }
}

namespace Microsoft.Dss.Services.Constructor
{
    /// <summary>
    /// Asks the node to start a service; the reply is a CreateResponse or a Fault.
    /// </summary>
    public class Create : DsspOperation<ServiceInfoType, DsspResponsePort<CreateResponse>>
    {
        public Create(ServiceInfoType body, DsspResponsePort<CreateResponse> responsePort) : base(body, responsePort) { }
    }

    public class ConstructorPort : Port<Create>
    {
        /// <summary>
        /// Posts a Create for the contract with the partners; the reply comes on the port returned.
        /// </summary>
        internal DsspResponsePort<CreateResponse> Create(string contract, PartnerType[] partners)
        {
            ServiceInfoType serviceInfo = new ServiceInfoType(contract);
            serviceInfo.PartnerList = new List<PartnerType>(partners);
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            Post(new Create(serviceInfo, response));
            return response;
        }
    }
}
