// Stand-in for the service runtime's node: it loads assemblies (running the static
// constructors of their transform classes), starts services by contract with their partners,
// answers the constructor port, and forwards the operations of a proxy port to a service,
// converting each body and reply through the registered transforms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;

namespace Microsoft.Dss.Hosting
{
    public class DssNode
    {
        readonly object _lock = new object();
        readonly List<Type> _serviceTypes = new List<Type>();
        readonly Dictionary<string, DsspServiceBase> _services = new Dictionary<string, DsspServiceBase>();
        readonly ConstructorPort _constructorPort = new ConstructorPort();

        public DssNode()
        {
            Load(typeof(DssNode).Assembly);
            Arbiter.Receive<Create>(true, _constructorPort, OnCreate).Activate(null);
        }

        public ConstructorPort ConstructorPort { get { return _constructorPort; } }

        /// <summary>
        /// Registers the assembly's services and runs its transform classes' static constructors.
        /// </summary>
        public void Load(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }
            foreach (Type type in types)
            {
                if (type == null || type.IsAbstract) continue;
                if (type.IsSubclassOf(typeof(TransformBase)))
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                else if (type.IsSubclassOf(typeof(DsspServiceBase)) && ContractOf(type) != null)
                    lock (_lock) if (!_serviceTypes.Contains(type)) _serviceTypes.Add(type);
            }
        }

        /// <summary>
        /// Loads every assembly of the folder that can be loaded.
        /// </summary>
        public void LoadFolder(string folder)
        {
            List<string> files = new List<string>(Directory.GetFiles(folder, "*.dll"));
            files.AddRange(Directory.GetFiles(folder, "*.exe"));
            foreach (string file in files)
            {
                try
                {
                    Load(Assembly.LoadFrom(file));
                }
                catch (BadImageFormatException)
                {
                }
                catch (FileLoadException)
                {
                }
            }
        }

        static string ContractOf(Type type)
        {
            ContractAttribute attribute = (ContractAttribute)Attribute.GetCustomAttribute(type, typeof(ContractAttribute));
            return attribute == null ? null : attribute.Identifier;
        }

        /// <summary>
        /// The running services, by path.
        /// </summary>
        public List<DsspServiceBase> Services
        {
            get { lock (_lock) return new List<DsspServiceBase>(_services.Values); }
        }

        public DsspServiceBase Find(string path)
        {
            DsspServiceBase service;
            lock (_lock) _services.TryGetValue(path, out service);
            return service;
        }

        internal void Remove(DsspServiceBase service)
        {
            lock (_lock) _services.Remove(service.ServiceInfo.Service);
        }

        void OnCreate(Create create)
        {
            try
            {
                DsspServiceBase service = StartService(create.Body);
                create.ResponsePort.Post(new CreateResponse(service.ServiceInfo.Service));
            }
            catch (Exception ex)
            {
                create.ResponsePort.Post(Fault.FromException(ex));
            }
        }

        /// <summary>
        /// Creates a service for the contract, connects its partners, gives it a path and starts it.
        /// </summary>
        public DsspServiceBase StartService(ServiceInfoType serviceInfo)
        {
            lock (_lock)
            {
                Type type = _serviceTypes.Find(delegate(Type t) { return ContractOf(t) == serviceInfo.Contract; });
                if (type == null) throw new InvalidOperationException("No service has the contract " + serviceInfo.Contract);
                if (serviceInfo.PartnerList == null) serviceInfo.PartnerList = new List<PartnerType>();
                DsspServiceBase service = (DsspServiceBase)Activator.CreateInstance(type, new DsspServiceCreationPort(this, serviceInfo));

                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    PartnerAttribute partner = (PartnerAttribute)Attribute.GetCustomAttribute(field, typeof(PartnerAttribute));
                    if (partner == null) continue;
                    DsspServiceBase partnerService = null;
                    if (partner.CreationPolicy == PartnerCreationPolicy.UseExistingOrCreate)
                        partnerService = Services.Find(delegate(DsspServiceBase s) { return s.ServiceInfo.Contract == partner.Contract; });
                    if (partnerService == null) partnerService = StartService(new ServiceInfoType(partner.Contract));
                    Connect((IPort)field.GetValue(service), partnerService);
                    serviceInfo.PartnerList.Add(new PartnerType(partner.Name, partner.Contract, partnerService.ServiceInfo.Service));
                }

                ServicePortAttribute servicePort = (ServicePortAttribute)Attribute.GetCustomAttribute(service.MainPortField, typeof(ServicePortAttribute));
                string path = servicePort.Path ?? "/" + type.Name.ToLowerInvariant();
                if (_services.ContainsKey(path))
                {
                    if (!servicePort.AllowMultipleInstances) throw new InvalidOperationException("A service already runs at " + path);
                    int instance = 2;
                    while (_services.ContainsKey(path + "/" + instance)) instance++;
                    path = path + "/" + instance;
                }
                serviceInfo.Service = path;
                _services.Add(path, service);
                service.Begin();
                return service;
            }
        }

        /// <summary>
        /// Forwards each operation posted on the port to the service's operation of the same
        /// name; the body goes through the transform registered for its type, and so does the
        /// reply on its way back.
        /// </summary>
        public void Connect(IPort port, DsspServiceBase service)
        {
            IPort target = service.MainPort;
            foreach (PortBase source in CcrRuntime.PortsOf(port))
            {
                Type targetType = Match(target, source.ItemType);
                if (targetType == null) continue;
                source.Register(new ActionReceiver(true, null, delegate(object operation)
                {
                    target.PostUnknownType(Convert(operation, targetType));
                }));
            }
        }

        /// <summary>
        /// The type the port carries that is the given type, or has its name.
        /// </summary>
        static Type Match(IPort port, Type type)
        {
            Type byName = null;
            foreach (PortBase candidate in CcrRuntime.PortsOf(port))
            {
                if (candidate.ItemType == type) return type;
                if (candidate.ItemType.Name == type.Name) byName = candidate.ItemType;
            }
            return byName;
        }

        /// <summary>
        /// The operation as the other side's operation type: the body transformed, the reply
        /// transformed back to the original's response port, and a subscriber's port bridged.
        /// </summary>
        static object Convert(object item, Type targetType)
        {
            if (item.GetType() == targetType) return item;
            DsspOperation operation = (DsspOperation)item;
            DsspOperation converted = (DsspOperation)Activator.CreateInstance(targetType);
            converted.BodyObject = TransformBase.Apply(operation.BodyObject);
            ISubscribe subscribe = operation as ISubscribe;
            if (subscribe != null) ((ISubscribe)converted).NotificationPort = new NotificationBridge(subscribe.NotificationPort);
            IPort replyTo = operation.ResponsePortObject;
            CcrRuntime.ReceiveOnce(converted.ResponsePortObject, delegate(object reply)
            {
                replyTo.PostUnknownType(TransformBase.Apply(reply));
            });
            return converted;
        }

        /// <summary>
        /// Posts each notification to the subscriber as the subscriber's operation type.
        /// </summary>
        class NotificationBridge : IPort
        {
            readonly IPort _subscriber;

            public NotificationBridge(IPort subscriber)
            {
                _subscriber = subscriber;
            }

            public void PostUnknownType(object item)
            {
                Type type = Match(_subscriber, item.GetType());
                if (type != null) _subscriber.PostUnknownType(Convert(item, type));
            }
        }
    }
}
