// Stand-in for the physics simulator (namespaces Microsoft.Robotics.PhysicalModel,
// Microsoft.Robotics.Simulation*), written from the calls the RenmeLin service makes. It is no
// renderer or physics engine: it keeps the entities it is given, a camera's CaptureScene answers
// a blank bitmap of the camera's size, the Lego tribot keeps the motor torques it is set to,
// deleting an entity notifies subscribers with DeleteSimulationEntity, and each change of the
// world is written as one console line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Robotics.PhysicalModel;
using Microsoft.Robotics.Simulation;
using Microsoft.Robotics.Simulation.Physics;
using W3C.Soap;

namespace Microsoft.Robotics.PhysicalModel
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }

    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }

    public class Pose
    {
        public Vector3 Position;
    }
}

namespace Microsoft.Robotics.Simulation
{
    public class EntityState
    {
        public string Name;
        public Pose Pose = new Pose();
        public Assets Assets = new Assets();
        public MassDensity MassDensity = new MassDensity();
    }

    public class Assets
    {
        public string Mesh;
    }

    public class MassDensity
    {
        public float Mass;
    }

    public static class Partners
    {
        /// <summary>
        /// A partner naming a simulation entity by its URI.
        /// </summary>
        public static PartnerType CreateEntityPartner(string entityUri)
        {
            return new PartnerType("Entity", null, entityUri);
        }
    }
}

namespace Microsoft.Robotics.Simulation.Physics
{
    public class Shape
    {
    }

    public class MaterialProperties
    {
        public string Name;

        /// <summary>
        /// This stub keeps only the name and drops the restitution and both friction values, while
        /// the real MaterialProperties keeps them as fields.
        /// </summary>
        public MaterialProperties(string name, float restitution, float dynamicFriction, float staticFriction)
        {
            Name = name;
        }
    }

    public struct HeightFieldSample
    {
        public short Height;
    }

    public class HeightFieldShapeProperties
    {
        public string Name;
        public int RowCount;
        public int ColumnCount;
        public HeightFieldSample[] HeightSamples;
        public MaterialProperties Material;

        /// <summary>
        /// The row scale, column scale, height scale and border height are dropped in this stub,
        /// while the real properties keep them as fields.
        /// </summary>
        public HeightFieldShapeProperties(string name, int rowCount, float rowScale, int columnCount, float columnScale, float heightScale, float borderHeight)
        {
            Name = name;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }
    }
}

namespace Microsoft.Robotics.Simulation.Engine
{
    public class VisualEntity
    {
        public EntityState State = new EntityState();
        public readonly List<VisualEntity> Children = new List<VisualEntity>();
        public VisualEntity Parent;

        public void InsertEntity(VisualEntity child)
        {
            child.Parent = this;
            lock (Children) Children.Add(child);
        }

        public override string ToString()
        {
            return GetType().Name + " " + State.Name;
        }
    }

    public class SkyEntity : VisualEntity
    {
        /// <summary>
        /// Both texture names are dropped in this stub, while the real sky entity keeps them.
        /// </summary>
        public SkyEntity(string skyTexture, string diffuseTexture)
        {
        }
    }

    public enum LightSourceEntityType
    {
        Directional
    }

    public class LightSourceEntity : VisualEntity
    {
        public LightSourceEntityType Type;
        public Vector4 Color;
        public Vector3 Direction;
    }

    public class HeightFieldEntity : VisualEntity
    {
        public HeightFieldShapeProperties Shape;

        /// <summary>
        /// The texture name is dropped here, while the real height field entity keeps it.
        /// </summary>
        public HeightFieldEntity(HeightFieldShapeProperties shape, string texture)
        {
            Shape = shape;
            State.Name = shape.Name;
        }
    }

    public class SimplifiedConvexMeshEnvironmentEntity : VisualEntity
    {
        public SimplifiedConvexMeshEnvironmentEntity(Vector3 position, string mesh, Shape shape)
        {
            State.Pose.Position = position;
            State.Assets.Mesh = mesh;
        }
    }

    public class CameraEntity : VisualEntity
    {
        public int ViewSizeX;
        public int ViewSizeY;
        public bool IsRealTimeCamera;
        public int UpdateInterval;

        public CameraEntity(int viewSizeX, int viewSizeY)
        {
            ViewSizeX = viewSizeX;
            ViewSizeY = viewSizeY;
        }

        /// <summary>
        /// Posts the camera's picture: with no renderer, a blank bitmap of the camera's size.
        /// </summary>
        public void CaptureScene(ImageFormat format, PortSet<Bitmap, Exception> result)
        {
            try
            {
                // The format argument is not used: this stub always builds a 24-bit RGB bitmap,
                // while the real camera renders the scene in the requested format.
                result.Post(new Bitmap(ViewSizeX, ViewSizeY, PixelFormat.Format24bppRgb));
            }
            catch (Exception ex)
            {
                result.Post(ex);
            }
        }
    }

    public class LegoNXTTribot : VisualEntity
    {
        float _leftMotorTorque;
        float _rightMotorTorque;

        public LegoNXTTribot(Vector3 position)
        {
            State.Pose.Position = position;
        }

        public float LeftMotorTorque { get { return _leftMotorTorque; } }

        public float RightMotorTorque { get { return _rightMotorTorque; } }

        public void SetMotorTorque(float left, float right)
        {
            lock (this)
            {
                if (left == _leftMotorTorque && right == _rightMotorTorque) return;
                _leftMotorTorque = left;
                _rightMotorTorque = right;
            }
            Console.WriteLine("Simulation: {0} torque {1}/{2}", State.Name, left, right);
        }
    }

    public class CameraView
    {
        public Vector3 EyePosition;
        public Vector3 LookAtPoint;
    }

    public class InsertSimulationEntity
    {
        public readonly VisualEntity Body;

        public InsertSimulationEntity(VisualEntity body) { Body = body; }
    }

    public class DeleteSimulationEntity
    {
        public readonly VisualEntity Body;

        public DeleteSimulationEntity(VisualEntity body) { Body = body; }
    }

    /// <summary>
    /// The engine's port. Its calls act on the one simulated world; a port given to Subscribe
    /// receives an InsertSimulationEntity or DeleteSimulationEntity for each entity inserted or
    /// deleted afterwards.
    /// </summary>
    public class SimulationEnginePort : PortSet<InsertSimulationEntity, DeleteSimulationEntity>
    {
        public void Insert(VisualEntity entity) { SimulationEngine.Insert(entity); }

        public void Delete(VisualEntity entity) { SimulationEngine.Delete(entity); }

        public void Update(CameraView view) { SimulationEngine.Update(view); }

        public void Subscribe(List<PartnerType> partners, SimulationEnginePort notificationTarget)
        {
            SimulationEngine.Subscribe(notificationTarget);
        }
    }

    public class SimulationState
    {
    }

    public class Replace : Replace<SimulationState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace(SimulationState body) : base(body) { }
    }

    /// <summary>
    /// The engine service (the Engine partner) and the one simulated world.
    /// </summary>
    [Contract(Proxy.Contract.Identifier)]
    public class SimulationEngine : DsspServiceBase
    {
        static readonly SimulationEnginePort _globalInstancePort = new SimulationEnginePort();
        static readonly List<VisualEntity> _entities = new List<VisualEntity>();
        static readonly List<SimulationEnginePort> _subscribers = new List<SimulationEnginePort>();
        static CameraView _view;

        [ServicePort("/simulationengine")]
        Proxy.SimulationEnginePort _mainPort = new Proxy.SimulationEnginePort();

        public SimulationEngine(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        public static SimulationEnginePort GlobalInstancePort { get { return _globalInstancePort; } }

        /// <summary>
        /// The entities inserted at the top of the world, oldest first.
        /// </summary>
        public static VisualEntity[] Entities { get { lock (_entities) return _entities.ToArray(); } }

        public static CameraView View { get { lock (_entities) return _view; } }

        internal static void Insert(VisualEntity entity)
        {
            lock (_entities) _entities.Add(entity);
            Console.WriteLine("Simulation: insert {0}", entity);
            Notify(new InsertSimulationEntity(entity));
        }

        internal static void Delete(VisualEntity entity)
        {
            lock (_entities)
            {
                if (entity.Parent != null) lock (entity.Parent.Children) entity.Parent.Children.Remove(entity);
                else _entities.Remove(entity);
            }
            Console.WriteLine("Simulation: delete {0}", entity);
            Notify(new DeleteSimulationEntity(entity));
        }

        internal static void Update(CameraView view)
        {
            lock (_entities) _view = view;
            Console.WriteLine("Simulation: view from {0} to {1}", view.EyePosition, view.LookAtPoint);
        }

        internal static void Subscribe(SimulationEnginePort notificationTarget)
        {
            lock (_subscribers) _subscribers.Add(notificationTarget);
        }

        static void Notify(object notification)
        {
            SimulationEnginePort[] subscribers;
            lock (_subscribers) subscribers = _subscribers.ToArray();
            foreach (SimulationEnginePort subscriber in subscribers) subscriber.PostUnknownType(notification);
        }
    }
}

namespace Microsoft.Robotics.Simulation.Engine.Proxy
{
    public sealed class Contract
    {
        public const string Identifier = "http://schemas.tempuri.org/robotics/simulation/engine.html";
    }

    public class SimulationEnginePort : PortSet<DsspDefaultLookup, DsspDefaultDrop>
    {
    }
}

namespace Microsoft.Robotics.Services.Simulation.Sensors.SimulatedWebcam.Proxy
{
    public sealed class Contract
    {
        public const string Identifier = "http://schemas.tempuri.org/robotics/simulation/simulatedwebcam.html";

        /// <summary>
        /// Asks the node to start the simulated webcam service; the reply is a CreateResponse or a
        /// Fault when no loaded service has the contract.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorPort, params PartnerType[] partners)
        {
            return constructorPort.Create(Identifier, partners);
        }
    }
}
