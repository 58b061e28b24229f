/*
 * Starts RenmeLin on a fresh node for each test and connects one port to its webcam operations and
 * another to the NormeNo interface service at /normeno. The tests check the simulated world it
 * builds, the link from realm variables to motor torques, raw and encoded frame queries, and
 * shutdown. Frames come from the running simulation, so tests poll with Wait.Until for a first or
 * a later LastFrameUpdate. Entities are read from the engine's global list, where Last takes the
 * most recently listed entity of a type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.PhysicalModel;
using Microsoft.Robotics.Services.WebCam;
using Microsoft.Robotics.Simulation.Engine;
using Xunit;
using realm = NormeNo.Proxy;

namespace Tests
{
    /// <summary>
    /// RenmeLinService as the node starts it, with its real realm partner, reached on its main
    /// port (the webcam operations) and through the NormeNo.Interface proxy on the realm.
    /// </summary>
    public class RenmeLinTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so the node exists by the time the
        /// service is created.
        /// </summary>
        readonly DssNode _node = Nodes.Create();
        readonly WebCamOperations _webcam = new WebCamOperations();
        readonly realm.InterfaceOperations _realm = new realm.InterfaceOperations();
        readonly DsspServiceBase _service;

        public RenmeLinTests()
        {
            CreateResponse created = Wait.For(NormeNo.RenmeLin.Proxy.Contract.CreateService(_node.ConstructorPort));
            _service = _node.Find(created.Service);
            _node.Connect(_webcam, _service);
            // The realm partner is reached by its fixed path /normeno, which RenmeLin's start
            // brings up.
            _node.Connect(_realm, _node.Find("/normeno"));
        }

        public void Dispose()
        {
            // The drop is posted without waiting for a reply; the next test builds a new node and
            // service anyway.
            _webcam.Post(new DsspDefaultDrop());
        }

        static T Last<T>() where T : VisualEntity
        {
            List<VisualEntity> entities = new List<VisualEntity>(SimulationEngine.Entities);
            // FindLast returns the newest match. If nothing matches, the cast of null yields null,
            // which is what Assert.NotNull on SkyEntity tests against.
            return (T)entities.FindLast(delegate(VisualEntity entity) { return entity is T; });
        }

        /// <summary>
        /// A Format of Guid.Empty asks for raw pixels, and a size of 0 asks for the whole frame.
        /// </summary>
        QueryFrameResponse Query(Guid format, int width, int height)
        {
            QueryFrame query = new QueryFrame(new QueryFrameRequest());
            query.Body.Format = format;
            query.Body.Size = new Vector2(width, height);
            _webcam.Post(query);
            return Wait.For(query.ResponsePort);
        }

        DateTime LastFrameUpdate()
        {
            HttpGet get = new HttpGet();
            _webcam.Post(get);
            // The HttpGet reply body is the service's WebCamState.
            return ((WebCamState)Wait.For(get.ResponsePort).Body).LastFrameUpdate;
        }

        void SetVariable(string name, string value)
        {
            realm.SetVariableRequest request = new realm.SetVariableRequest();
            request.Variable.Name = name;
            request.Variable.Value = value;
            Wait.For(_realm.SetVariable(request));
        }

        [Fact]
        public void StartBuildsTheWorldAndSetsUpTheRealm()
        {
            LegoNXTTribot tribot = Last<LegoNXTTribot>();
            CameraEntity camera = (CameraEntity)Assert.Single(tribot.Children);
            HeightFieldEntity ground = Last<HeightFieldEntity>();
            List<string> partners = _service.ServiceInfo.PartnerList.ConvertAll<string>(delegate(PartnerType p) { return p.Name; });

            // The partner names must appear in exactly this order.
            Assert.Equal(new string[] { "realm", "Engine", "SubMgr" }, partners.ToArray());
            // This and the other float checks compare exact values, not approximate ones.
            Assert.Equal(2.491269f, SimulationEngine.View.EyePosition.X);
            Assert.NotNull(Last<SkyEntity>());
            Assert.Equal("Sun", Last<LightSourceEntity>().State.Name);
            // The ground is 64 × 64 = 4096 height samples.
            Assert.Equal(64 * 64, ground.Shape.HeightSamples.Length);
            Assert.Equal("street_cone.obj", Last<SimplifiedConvexMeshEnvironmentEntity>().State.Assets.Mesh);
            Assert.Equal("LegoNXTMotorBase", tribot.State.Name);
            Assert.Equal("robocam", camera.State.Name);
            Assert.Equal(320, camera.ViewSizeX);
            Assert.Equal(240, camera.ViewSizeY);
            // These are the torques while the realm has not yet set both motor variables.
            Assert.Equal(0.15f, tribot.LeftMotorTorque);
            Assert.Equal(0f, tribot.RightMotorTorque);

            // Capture is set to variables only: frames copy the variables into the realm's
            // state, and no image is kept.
            SetVariable("SEEN", "1");
            // The poll is needed because the variables are copied on the next frame, not when the
            // variable is set.
            Wait.Until(delegate
            {
                List<realm.VariableInstance> variables = Wait.For(_realm.Get()).Variables;
                return variables != null && variables.Count == 1;
            });
            Assert.Null(Wait.For(_realm.QueryFrame()).Frame);
        }

        [Fact]
        public void MotorTorquesFollowTheRealmsVariablesOnlyWhenBothAreSet()
        {
            LegoNXTTribot tribot = Last<LegoNXTTribot>();
            PortSet<realm.UpdateFrame, W3C.Soap.Fault> frames = new PortSet<realm.UpdateFrame, W3C.Soap.Fault>();
            Wait.For(_realm.Subscribe(frames));

            SetVariable("LEFT_MOTOR", "255");
            // Three frames pass with only LEFT_MOTOR set, and the torques must stay at their start
            // values.
            for (int i = 0; i < 3; i++)
            {
                realm.UpdateFrame frame;
                Wait.Until(delegate { return ((Port<realm.UpdateFrame>)frames).Test(out frame); });
            }
            Assert.Equal(0.15f, tribot.LeftMotorTorque);
            Assert.Equal(0f, tribot.RightMotorTorque);

            SetVariable("RIGHT_MOTOR", "0");
            // The right torque is polled because it changes on a later frame. The expected values
            // fit (value − 128) / 128: (255 − 128) / 128 = 127/128 and (0 − 128) / 128 = −1.
            Wait.Until(delegate { return tribot.RightMotorTorque == -1f; });
            Assert.Equal(127f / 128f, tribot.LeftMotorTorque);
        }

        [Fact]
        public void QueryFrameIsEmptyBeforeTheFirstFrameThenGivesRawPixels()
        {
            // Before the first frame, a raw query is answered with a null Frame rather than a
            // fault.
            Assert.Null(Query(Guid.Empty, 0, 0).Frame);
            Wait.Until(delegate { return LastFrameUpdate() != default(DateTime); });

            QueryFrameResponse whole = Query(Guid.Empty, 0, 0);
            QueryFrameResponse region = Query(Guid.Empty, 100, 50);

            Assert.Equal(new Size(320, 240), whole.Size);
            // 320 × 240 pixels at three bytes each is 230,400 bytes.
            Assert.Equal(320 * 240 * 3, whole.Frame.Length);
            Assert.True(whole.TimeStamp != default(DateTime) && whole.TimeStamp <= LastFrameUpdate());
            Assert.Equal(new Size(100, 50), region.Size);
            // Rows may be padded, so the test requires only at least 100 × 3 × 50 = 15,000 bytes
            // and a length that splits evenly over the 50 rows.
            Assert.True(region.Frame.Length >= 100 * 3 * 50 && region.Frame.Length % 50 == 0);

            // Raw queries that arrive together each get the frame.
            List<QueryFrame> together = new List<QueryFrame>();
            // All twenty queries are posted before any reply is read, so they are pending
            // together.
            for (int i = 0; i < 20; i++)
            {
                QueryFrame query = new QueryFrame(new QueryFrameRequest());
                together.Add(query);
                _webcam.Post(query);
            }
            foreach (QueryFrame query in together) Assert.Equal(320 * 240 * 3, Wait.For(query.ResponsePort).Frame.Length);
        }

        [Fact]
        public void QueryFrameEncodesTheFrameAndScalesItDown()
        {
            Wait.Until(delegate { return LastFrameUpdate() != default(DateTime); });

            // PNG replies are decoded with Bitmap, which checks that the bytes are a real image of
            // the reported size.
            QueryFrameResponse full = Query(ImageFormat.Png.Guid, 0, 0);
            QueryFrameResponse scaled = Query(ImageFormat.Png.Guid, 160, 120);

            Assert.Equal(ImageFormat.Png.Guid, full.Format);
            Assert.Equal(new Size(320, 240), full.Size);
            Assert.Equal(new Size(320, 240), new Bitmap(new MemoryStream(full.Frame)).Size);
            Assert.Equal(new Size(160, 120), scaled.Size);
            Assert.Equal(new Size(160, 120), new Bitmap(new MemoryStream(scaled.Frame)).Size);
        }

        [Fact]
        public void DeletingTheCameraStopsTheFrames()
        {
            DateTime first = LastFrameUpdate();
            Wait.Until(delegate { return LastFrameUpdate() > first; });

            // Children[0] is the camera, the tribot's only child as checked in the first test.
            SimulationEngine.GlobalInstancePort.Delete(Last<LegoNXTTribot>().Children[0]);
            // The first sleep lets any frame already in progress land. The second sleep gives 500
            // ms in which the time must not change.
            Thread.Sleep(300);
            DateTime afterDelete = LastFrameUpdate();
            Thread.Sleep(500);

            Assert.Equal(afterDelete, LastFrameUpdate());
        }

        [Fact]
        public void ReplaceIsAnsweredAndDropEndsTheService()
        {
            // Only the reply to Replace is checked; an empty SimulationState is enough for that.
            Replace replace = new Replace(new SimulationState());
            DsspDefaultDrop drop = new DsspDefaultDrop();

            _webcam.Post(replace);
            Wait.For(replace.ResponsePort);
            _webcam.Post(drop);
            Wait.For(drop.ResponsePort);

            // After the drop, the node no longer finds /renmelin, and a query on the
            // still-connected port is answered with a fault.
            Assert.Null(_node.Find("/renmelin"));
            QueryFrame query = new QueryFrame(new QueryFrameRequest());
            _webcam.Post(query);
            Wait.ForFault(query.ResponsePort);
        }
    }
}
