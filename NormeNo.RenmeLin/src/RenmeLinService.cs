//
// RenmeLinService.cs - NormeNo simulation service.
//
//  Some development notes:
//
//  1.0 Initial implementation
//  1.1 Put an update frame loop into the service that will run by the NotificationTarget
//      approach.  CheckForUpdate periodically queues up an update frame that will process
//      NormeNo off the world entity in the simulator.  This makes it now possible for other
//      services to get the webcam frame via the standard webcam interface, just like it is 
//      done with a SimulatedWebcam service.
//

#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.PhysicalModel;
using Microsoft.Robotics.Services.WebCam;
using Microsoft.Robotics.Simulation;
using Microsoft.Robotics.Simulation.Engine;
using Microsoft.Robotics.Simulation.Physics;
using W3C.Soap;

using simengine = Microsoft.Robotics.Simulation.Engine;
using simvis = Microsoft.Robotics.Simulation.Engine.Proxy;
using proxysim = Microsoft.Robotics.Services.Simulation.Sensors.SimulatedWebcam.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using webcam = Microsoft.Robotics.Services.WebCam;
using NormeNoInterface = NormeNo.Proxy;

#endregion

namespace NormeNo.RenmeLin
{
    /// <summary>
    /// Runs a simulated world with a camera-carrying robot, sends each camera frame to the realm
    /// partner, and drives the robot's wheels from the LEFT_MOTOR and RIGHT_MOTOR values the realm
    /// returns, while also serving the frames through the webcam contract.
    /// </summary>
    [DisplayName("RenmeLin")]
    [Description("The RenmeLin Service")]
    [Contract(Contract.Identifier)]
    public class RenmeLinService :
        DsspServiceBase
    {

        /// <summary>
        /// Left wheel torque from the LEFT_MOTOR realm variable, mapped by (v − 128) / 128: 0 gives
        /// −1, 128 gives 0, 192 gives 0.5, and 255 gives about 0.99.
        /// </summary>
        float leftWheelPower;
        /// <summary>
        /// Right wheel counterpart of leftWheelPower, filled the same way from RIGHT_MOTOR.
        /// </summary>
        float rightWheelPower;   

        /// <summary>
        /// Receives simulation engine notifications; only DeleteSimulationEntity messages are
        /// handled from it.
        /// </summary>
        private SimulationEnginePort _notificationTarget;
        /// <summary>
        /// Camera whose frames drive the update loop; AddLegoNxtRobot sets it and
        /// DeleteEntityNotificationHandler clears it, and CheckForUpdate and UpdateFrameHandler
        /// both do nothing while it is null.
        /// </summary>
        private CameraEntity _cameraEntity;

        /// <summary>
        /// Realm partner that receives each captured frame and answers the variable queries that
        /// carry the motor values.
        /// </summary>
        [Partner("realm", Contract = NormeNoInterface.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        NormeNoInterface.InterfaceOperations _realmPort = new NormeNoInterface.InterfaceOperations();

        /// <summary>
        /// Passed to the realm Subscribe call in Start as the notification target.
        /// </summary>
        NormeNoInterface.InterfaceOperations _realmNotify = new NormeNoInterface.InterfaceOperations();

        [Partner("Engine", Contract = Microsoft.Robotics.Simulation.Engine.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        simvis.SimulationEnginePort _engineServicePort = new simvis.SimulationEnginePort();

        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = Microsoft.Dss.Core.Attributes.PartnerCreationPolicy.UseExistingOrCreate)]
        submgr.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Robot entity whose motor torques GetVariable sets; it is assigned during PopulateWorld
        /// in Start.
        /// </summary>
        LegoNXTTribot robotBaseEntity = null;
        /// <summary>
        /// Holds the latest captured bitmap and its timestamp; UpdateState replaces and disposes
        /// the image, and QueryFrameHandler and HttpGetHandler read it.
        /// </summary>
        webcam.WebCamState _state = new webcam.WebCamState();

        /// <summary>
        /// The main port carries the standard webcam operations, so clients query frames here the
        /// same way they would from a simulated webcam.
        /// </summary>
        [ServicePort("/renmelin", AllowMultipleInstances = false)]
        webcam.WebCamOperations _mainPort = new webcam.WebCamOperations();

        public RenmeLinService(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }


        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            base.Start();

            _notificationTarget = new SimulationEnginePort();
            // Subscribing with the partner list routes engine notifications to
            // _notificationTarget; the persistent receiver handles deletions for the service's
            // lifetime.
            SimulationEngine.GlobalInstancePort.Subscribe(ServiceInfo.PartnerList, _notificationTarget);
            Activate(Arbiter.Receive<DeleteSimulationEntity>(true, _notificationTarget, DeleteEntityNotificationHandler));

            // subscribe for a physics picture update
			NormeNoInterface.SetCaptureRequest cap = new NormeNoInterface.SetCaptureRequest();
			// Capture settings go to the realm before the subscription: image capture off,
			// variable capture on.
			cap.captureImage = false;
			cap.captureVariable = true;
			_realmPort.SetCapture(cap);
			_realmPort.Subscribe(_realmNotify);

            // The view and world are built before the timer below is armed; PopulateWorld assigns
            // _cameraEntity, and the first CheckForUpdate 100 ms later returns without re-arming
            // if it is still null.
            SetupCamera();
            PopulateWorld();

            // A one-shot receive on a 100 ms timeout starts the polling loop, and CheckForUpdate
            // re-arms it each time.
            Activate(
                Arbiter.Receive(false, TimeoutPort(100), CheckForUpdate)

                );
        }

        /// <summary>
        /// Each call posts at most one UpdateFrame and schedules the next check itself, because the
        /// timeout receivers are non-persistent. With the camera's interval of 100 this gives about
        /// ten frames a second. An early return on a null camera ends the loop.
        /// </summary>
        void CheckForUpdate(DateTime time)
        {
            if (_cameraEntity == null)
                return;

            // An interval of 0 posts no frame and checks again after one second.
            if (_cameraEntity.UpdateInterval != 0)
            {
				// Frames are processed through the main port as an exclusive operation. This keeps
				// the image update from overlapping the frame queries that read the
				// same bitmap.
				_mainPort.Post(new UpdateFrame());
                Activate(Arbiter.Receive(false, TimeoutPort(_cameraEntity.UpdateInterval), CheckForUpdate));
            }
            else
                Activate(Arbiter.Receive(false, TimeoutPort(1000), CheckForUpdate));
        }

        /// <summary>
        /// Clears the camera whichever entity the notification names. This ends the frame loop and
        /// makes UpdateFrameHandler skip capture.
        /// </summary>
        void DeleteEntityNotificationHandler(DeleteSimulationEntity del)
        {
            _cameraEntity = null;
        }

        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        public IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            // Default drop handling shuts the service down.
            base.DefaultDropHandler(drop);
            yield break;
        }


        /// <summary>
        /// Points the simulator's main view at fixed eye and look-at coordinates; the robot camera
        /// is not affected.
        /// </summary>
        private void SetupCamera()
        {
            CameraView view = new CameraView();
            view.EyePosition = new Vector3(2.491269F, 0.598689F, 1.046625F);
            view.LookAtPoint = new Vector3(1.873792F, 0.40983F, 0.2830455F);

            // send update to simulation engine
            SimulationEngine.GlobalInstancePort.Update(view);
        }
        private void PopulateWorld()
        {
            // Add a sky to the world
            AddSky();

            // Add the ground plane
            AddGround();

            // Add some objects to make it interesting
            AddConvexMesh("street_cone.obj", new Vector3(0.7f, 1, -2.5f));

            // The robot is added last; it also creates the camera that the update loop uses.
            AddLegoNxtRobot(new Vector3(2.0f, 0.1f, 0.0f));
        }

        private void AddSky()
        {
            SkyEntity sky = new SkyEntity("sky.dds", "sky_diff.dds");
            SimulationEngine.GlobalInstancePort.Insert(sky);

            // Directional light whose direction has a negative Y component, so the light falls
            // downward.
            LightSourceEntity sun = new LightSourceEntity();
            sun.State.Name = "Sun";
            sun.Type = LightSourceEntityType.Directional;
            sun.Color = new Vector4(0.8f, 0.8f, 0.8f, 1.0f);
            sun.Direction = new Vector3(-1.0f, -1.0f, 0.5f);
            SimulationEngine.GlobalInstancePort.Insert(sun);
        }

        private void AddGround()
        {
            // The grid is 64 by 64, so 4096 height samples are allocated below.
            HeightFieldShapeProperties height = new HeightFieldShapeProperties("height field", 64, 100, 64, 100, 1.0f, -1000);
            height.HeightSamples = new HeightFieldSample[height.RowCount * height.ColumnCount];
            for (int index = 0; index < height.RowCount * height.ColumnCount; index++)
            {
                // The sine stays within −1 to 1 and the short cast truncates toward zero. For
                // example, index 100 gives sin 1.0 ≈ 0.84, which is stored as 0.
                height.HeightSamples[index].Height = (short)Math.Sin(index * 0.01);
            }

            height.Material = new MaterialProperties("ground", 0.8f, 0.5f, 0.8f);
            SimulationEngine.GlobalInstancePort.Insert(new HeightFieldEntity(height, "03RamieSc.dds"));
        }

        // Add convex object to simulation
        private void AddConvexMesh(string name, Vector3 pos)
        {
            // Load an object from convex file and make a convex shape
            Shape convexShape = null;
            SimplifiedConvexMeshEnvironmentEntity convexMesh = new SimplifiedConvexMeshEnvironmentEntity(pos, name, convexShape);
            convexMesh.State.MassDensity.Mass = 30.0f;
            // A new GUID suffix keeps entity names distinct when the same mesh is added more than
            // once.
            convexMesh.State.Name = "Convex mesh:" + name + ":" + Guid.NewGuid().ToString();
            SimulationEngine.GlobalInstancePort.Insert(convexMesh);
        }

        private CameraEntity CreateCamera()
        {
            // Create a camera
            CameraEntity camera = new CameraEntity(320, 240);
            // The simulated webcam service below is bound to this entity through a URI built from
            // its name, so the name and the partner URI must match.
            camera.State.Name = "robocam";
            camera.State.Pose.Position = new Vector3(0.0f, 0.5f, 0.0f);
            camera.IsRealTimeCamera = true;
            // CheckForUpdate uses this value as its polling period in milliseconds.
            camera.UpdateInterval = 100;

            // start the simulated webcam service for the camera
            proxysim.Contract.CreateService(
                ConstructorPort,
                Partners.CreateEntityPartner("http://localhost/" + camera.State.Name));
            return camera;
        }

        private void AddLegoNxtRobot(Vector3 position)
        {
            // add a robot base to the simulation
            robotBaseEntity = CreateLegoNxtMotorBase(ref position);

            // The camera becomes a child of the robot before the robot is inserted, so it enters
            // the simulation along with it.
            CameraEntity frontCamera = CreateCamera();
            robotBaseEntity.InsertEntity(frontCamera);

			// Storing the camera here opens the frame path that CheckForUpdate follows. The torque
			// set below drives only the left wheel, so the robot turns until GetVariable sets new
			// values.
			_cameraEntity = frontCamera;
            
            // add the robot to the simulation
            SimulationEngine.GlobalInstancePort.Insert(robotBaseEntity);

            // turn the vehicle
            robotBaseEntity.SetMotorTorque(0.15f, 0);

        }

        /// <summary>
        /// The drive service is bound to this entity through a URI built from its name,
        /// "LegoNXTMotorBase". The position is passed by ref but is not changed here.
        /// </summary>
        private LegoNXTTribot CreateLegoNxtMotorBase(ref Vector3 position)
        {
            // first create the robot base entity
            LegoNXTTribot entity = new LegoNXTTribot(position);
            entity.State.Assets.Mesh = "LegoNXTTribot.bos";
            entity.State.Name = "LegoNXTMotorBase";

            // start the simulated drive and connect the port to it
            this.CreateService(
                "http://schemas.microsoft.com/robotics/simulation/services/2006/05/simulateddifferentialdrive.html",
                Partners.CreateEntityPartner("http://localhost/" + entity.State.Name));

            return entity;
        }

        // gets the webcam state structure so a client can determine if the webcam is enabled
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet get)
        {
            // last operation was successful, respond with state
            get.ResponsePort.Post(new HttpResponseType(
                        System.Net.HttpStatusCode.OK,
                        _state
                        ));
            yield break;
        }

      
        // Lets us set the simulation state
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(simengine.Replace replace)
        {
            // last operation was successful, respond with success     
            replace.ResponsePort.Post(new DefaultReplaceResponseType());

            yield break;
        }

        
        /// <summary>
        /// This handler is exclusive, so no QueryFrameHandler call reads _state.Image while a
        /// captured bitmap is being applied. If the capture fails, the exception goes back to the
        /// poster as a fault.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> UpdateFrameHandler(UpdateFrame update)
        {
            if (_cameraEntity != null)
            {
                // make a port to receive a result of request
                var results = new PortSet<Bitmap, Exception>();

                // request a low-quality (in-memory) bitmap of camera
                // the result will be sent to results port
                _cameraEntity.CaptureScene(ImageFormat.MemoryBmp, results);

                // wait until the results port gets any result
                yield return Arbiter.Choice(
                    results,
                    delegate(Bitmap b)
                    {
                        // The bitmap is handed to UpdateState, which keeps it in _state.
                        UpdateState(b);
                    },
                    delegate(Exception ex)
                    {
                        update.ResponsePort.Post(Fault.FromException(ex));
                    }
                );
            }

        }

		/// <summary>
		/// Stores the new frame in _state, copies its pixels as 24-bit RGB into a SetFrameRequest
		/// for the realm, and then starts a variable query. The previous image is disposed first
		/// because _state holds it and it is being replaced.
		/// </summary>
		private void UpdateState(Bitmap b)
		{
			_state.LastFrameUpdate = DateTime.Now;
			if (_state.Image != null) _state.Image.Dispose();
			_state.Image = b;
			BitmapData data = null;
			Size captureSize = _state.Image.Size;

			try
			{
                
				data = _state.Image.LockBits(
					new Rectangle(Point.Empty, captureSize),
						ImageLockMode.ReadOnly,
						PixelFormat.Format24bppRgb);

                NormeNoInterface.SetFrameRequest frame = new NormeNoInterface.SetFrameRequest();
                // Three bytes per pixel: a 320×240 frame gives 230400 bytes, which equals 240
                // locked rows of 960 bytes each.
                int bufferSize = captureSize.Width * captureSize.Height * 3;
                frame.pixels = new byte[bufferSize];
                frame.Size = new System.Drawing.Size(captureSize.Width, captureSize.Height);
				Marshal.Copy(data.Scan0, frame.pixels, 0, bufferSize);




                // The realm receives the frame, and then GetVariable runs as a separate task to
                // read the motor values.
                _realmPort.SetFrame(frame);

                // query the variables of the realm program
                SpawnIterator(GetVariable);
            }
            catch (Exception ex)
            {
                // Failures are logged, not thrown, so one bad frame does not stop later updates.
                LogError(LogGroups.Console, "Could not send webcam frame", Fault.FromException(ex));
            }
            finally
            {
                if (data != null)
                {
                    // Unlocking in finally leaves the bitmap usable by QueryFrameHandler even
                    // after a failure.
                    _state.Image.UnlockBits(data);
                }
            }
        }

        /// <summary>
        /// Asks the realm for LEFT_MOTOR and RIGHT_MOTOR and turns the answers into wheel torques.
        /// It is spawned after each frame and runs apart from the exclusive handlers.
        /// </summary>
        public IEnumerator<ITask> GetVariable()
        {
            // query the variables of the realm program
            NormeNoInterface.QueryVariablesRequest vars = new NormeNoInterface.QueryVariablesRequest();
            vars._names = new List<string>();
            vars._names.Add("LEFT_MOTOR");
            vars._names.Add("RIGHT_MOTOR");

            if (vars != null)
            {
                yield return Arbiter.Choice(
                    _realmPort.QueryVariables(vars),
                    delegate(NormeNoInterface.QueryVariablesResponse res)
                    {


                        // Values are read in the order the names were added: index 0 is LEFT_MOTOR
                        // and index 1 is RIGHT_MOTOR.
                        if (res._values[0] != null && res._values[1] != null)
                        {

                            // Example: 64 gives (64 − 128) / 128 = −0.5, which is reverse at half
                            // torque.
                            leftWheelPower = (Convert.ToInt32(res._values[0]) - 128.0f) / 128.0f;
                            rightWheelPower = (Convert.ToInt32(res._values[1]) - 128.0f) / 128.0f;

                            // now redo the motor speeds
                            robotBaseEntity.SetMotorTorque(leftWheelPower, rightWheelPower);


                        }

                    },
                    delegate(Fault f)
                    {
                        LogError(LogGroups.Console, "Could not query webcam frame", f);
                    }
                );
            }
        }
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> QueryFrameHandler(QueryFrame query)
        {
            // Before the first frame arrives, an empty response is returned rather than a fault.
            if (_state.Image == null)
            {
                query.ResponsePort.Post(new QueryFrameResponse());
                yield break;
            }

            // Any fractional part of the requested size is cut off by the int casts.
            Size size = new Size(
                (int)query.Body.Size.X,
                (int)query.Body.Size.Y);

            // An empty format GUID asks for raw 24-bit pixels; any other GUID is treated as an
            // image encoding.
            if (query.Body.Format == Guid.Empty)
            {
                BitmapData data = null;
                // Here only a zero width selects the full image size.
                if (size.Width == 0) size = _state.Image.Size;

                try
                {
                    data = _state.Image.LockBits(
                        new Rectangle(Point.Empty, size),
                            ImageLockMode.ReadOnly,
                            PixelFormat.Format24bppRgb);

                    // Stride includes any row padding, so the byte count is rows × stride; a
                    // 320×240 frame gives 240 × 960 = 230400.
                    int imageSize = data.Height * data.Stride;
                    QueryFrameResponse response = new QueryFrameResponse();
                    response.TimeStamp = _state.LastFrameUpdate;
                    response.Frame = new byte[imageSize];
                    response.Size = new Size(data.Width, data.Height);
                    response.Format = Guid.Empty;
                    Marshal.Copy(data.Scan0, response.Frame, 0, imageSize);
                    query.ResponsePort.Post(response);
                }
                catch (Exception ex)
                {
                    // Errors from locking, such as a requested rectangle larger than the image, go
                    // back to the caller as a fault.
                    query.ResponsePort.Post(Fault.FromException(ex));
                }
                finally
                {
                    if (data != null)
                    {
                        _state.Image.UnlockBits(data);
                    }
                }
            }
            else
            {
                ImageFormat newFormat = new ImageFormat(query.Body.Format);
                MemoryStream stream = new MemoryStream();
                try
                {
                    // The stored image is encoded as is when the request matches it, has a zero
                    // dimension, or is not smaller in both directions. For example, 160×120 from a
                    // 320×240 image is scaled, but 400×120 is not.
                    if (size == _state.Image.Size ||
                        size.Width == 0 || size.Height == 0 ||
                        size.Width >= _state.Image.Width || size.Height >= _state.Image.Height)
                    {
                        size = _state.Image.Size;
                        _state.Image.Save(stream, newFormat);
                    }
                    else
                    {
                        // The scaled copy is disposed after encoding, and _state.Image is left
                        // untouched.
                        using (Bitmap tmp = new Bitmap(_state.Image, size))
                        {
                            tmp.Save(stream, newFormat);
                        }
                    }

                    QueryFrameResponse response = new QueryFrameResponse();
                    response.TimeStamp = _state.LastFrameUpdate;
                    response.Frame = new byte[stream.Length];
                    // Reports the size actually encoded, which is the full image size on the first
                    // branch.
                    response.Size = size;
                    response.Format = newFormat.Guid;
                    // Rewinding after Save makes the read start at the first encoded byte.
                    stream.Position = 0;
                    stream.Read(response.Frame, 0, response.Frame.Length);
                    query.ResponsePort.Post(response);
                }
                finally
                {
                    if (stream != null) stream.Dispose();
                }
            }
        }
    }
}
