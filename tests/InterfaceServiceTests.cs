/*
 * Exercises the NormeNo interface service through its proxy port: setting and querying variables,
 * sending frames with capture on and off, loading and executing programs, subscribing, and fault
 * handling. xUnit builds a new instance of the class for each test, so the constructor gives every
 * test its own node and its own newly created service. The helpers Set, Capture and SendFrame each
 * wait for the service's reply, so the steps that follow see their effect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using NormeNo.Proxy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The NormeNo interface service, created by the node and reached through the NormeNo.Interface
    /// proxy and the NormeNo transforms, as RenmeLin reaches its realm partner.
    /// </summary>
    public class InterfaceServiceTests
    {
        /// <summary>
        /// The constructor connects this port to the created service; every helper and test posts
        /// through it.
        /// </summary>
        readonly InterfaceOperations _realm = new InterfaceOperations();

        public InterfaceServiceTests()
        {
            DssNode node = Nodes.Create();
            CreateResponse created = Wait.For(Contract.CreateService(node.ConstructorPort));
            // The service is looked up by the path in the create response, so the test does not
            // depend on a fixed path.
            node.Connect(_realm, node.Find(created.Service));
        }

        void Set(string name, string value)
        {
            SetVariableRequest request = new SetVariableRequest();
            request.Variable.Name = name;
            request.Variable.Value = value;
            Wait.For(_realm.SetVariable(request));
        }

        /// <summary>
        /// A single request sets both flags: whether the image is kept and whether the variables
        /// are copied into the state.
        /// </summary>
        void Capture(bool image, bool variables)
        {
            SetCaptureRequest capture = new SetCaptureRequest();
            capture.captureImage = image;
            capture.captureVariable = variables;
            Wait.For(_realm.SetCapture(capture));
        }

        /// <summary>
        /// The 2x1 frame carries six bytes, three per pixel (2 × 1 × 3 = 6). The request is
        /// returned so tests can compare it with what the service hands back.
        /// </summary>
        SetFrameRequest SendFrame()
        {
            SetFrameRequest frame = new SetFrameRequest();
            frame.Size = new Size(2, 1);
            frame.pixels = new byte[] { 1, 2, 3, 4, 5, 6 };
            frame.TimeStamp = new DateTime(2007, 5, 1);
            Wait.For(_realm.SetFrame(frame));
            return frame;
        }

        [Fact]
        public void VariablesAreQueriedSinglyAndTogetherWithNullForAnUnknownName()
        {
            Set("LEFT_MOTOR", "255");
            Set("RIGHT_MOTOR", "0");
            QueryVariableRequest single = new QueryVariableRequest();
            single.Name = "LEFT_MOTOR";
            QueryVariablesRequest several = new QueryVariablesRequest();
            // The reply keeps the order of the names. RIGHT_MOTOR, UNKNOWN, LEFT_MOTOR map to "0",
            // null, "255", with null in the unknown name's place rather than a fault.
            several._names = new List<string>(new string[] { "RIGHT_MOTOR", "UNKNOWN", "LEFT_MOTOR" });

            QueryVariableResponse one = Wait.For(_realm.QueryVariable(single));
            // The same request object is reused; this is safe because the first reply has already
            // been awaited.
            single.Name = "UNKNOWN";
            QueryVariableResponse unknown = Wait.For(_realm.QueryVariable(single));
            QueryVariablesResponse all = Wait.For(_realm.QueryVariables(several));

            Assert.Equal("LEFT_MOTOR", one.Name);
            Assert.Equal("255", one.Value);
            Assert.Null(unknown.Value);
            Assert.Equal(new string[] { "0", null, "255" }, all._values.ToArray());
        }

        [Fact]
        public void AFrameCapturedWithCaptureOnIsQueriedAndShownInTheState()
        {
            // Capture is turned on before the variable and the frame are sent. The variable
            // already set when the frame arrives is the one copied into the state, and Single
            // checks it is the only one.
            Capture(true, true);
            Set("SPEED", "3");
            SetFrameRequest frame = SendFrame();

            QueryFrameResponse captured = Wait.For(_realm.QueryFrame());
            InterfaceState state = Wait.For(_realm.Get());

            Assert.Equal(frame.pixels, captured.Frame);
            Assert.Equal(frame.Size, captured.Size);
            Assert.Equal(frame.TimeStamp, captured.TimeStamp);
            Assert.Equal(frame.Size, state.Size);
            Assert.Equal(frame.TimeStamp, state.TimeStamp);
            Assert.Equal("SPEED", Assert.Single(state.Variables).Name);
        }

        [Fact]
        public void WithCaptureOffTheFrameIsNotKeptNorTheVariablesCopied()
        {
            // Capture is never set in this test, so the same variable and frame must leave both
            // Frame and Variables null.
            Set("SPEED", "3");
            SendFrame();

            Assert.Null(Wait.For(_realm.QueryFrame()).Frame);
            Assert.Null(Wait.For(_realm.Get()).Variables);
        }

        [Fact]
        public void LoadingAndExecutingProgramsAnswersTheAnalysisProgramsError()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<program>track</program>");
            LoadProgramRequest missing = new LoadProgramRequest();
            missing.Filename = file + ".missing";
            LoadProgramRequest existing = new LoadProgramRequest();
            existing.Filename = file;
            ExecuteProgramRequest empty = new ExecuteProgramRequest();
            empty.Source = " ";
            ExecuteProgramRequest program = new ExecuteProgramRequest();
            program.Source = "<program>follow</program>";

            // An empty Error means success. A missing file must give a non-empty error, while an
            // existing file gives none.
            Assert.NotEmpty(Wait.For(_realm.LoadProgram(missing)).Error);
            Assert.Empty(Wait.For(_realm.LoadProgram(existing)).Error);
            // The loaded file's text becomes the state's XmlString. A later successful
            // ExecuteProgram replaces it with the executed source, and whitespace-only source is
            // rejected with an error.
            Assert.Equal("<program>track</program>", Wait.For(_realm.Get()).XmlString);
            Assert.NotEmpty(Wait.For(_realm.ExecuteProgram(empty)).Error);
            Assert.Empty(Wait.For(_realm.ExecuteProgram(program)).Error);
            Assert.Equal("<program>follow</program>", Wait.For(_realm.Get()).XmlString);
            File.Delete(file);
        }

        [Fact]
        public void ASubscriberReceivesAProxyUpdateFrameForEachFrame()
        {
            // Notifications are posted to this port set as proxy UpdateFrame messages. Test reads
            // the port without blocking, so Wait.Until can poll it.
            PortSet<UpdateFrame, W3C.Soap.Fault> notifications = new PortSet<UpdateFrame, W3C.Soap.Fault>();
            Wait.For(_realm.Subscribe(notifications));

            SetFrameRequest frame = SendFrame();

            UpdateFrame update = null;
            Wait.Until(delegate { return ((Port<UpdateFrame>)notifications).Test(out update); });
            // The notification's body carries the sent frame's timestamp, which ties it to this
            // frame.
            Assert.Equal(frame.TimeStamp, update.Body.TimeStamp);
        }

        [Fact]
        public void AFailingHandlerAnswersAFaultAndADroppedServiceRefusesWhatFollows()
        {
            SetVariableRequest noVariable = new SetVariableRequest();
            noVariable.Variable = null;

            // A null Variable makes the handler fail. The caller gets a Fault naming the exception
            // rather than no reply, and the service still answers the drop that follows.
            Assert.Contains("NullReference", Wait.ForFault(_realm.SetVariable(noVariable)).Reason);
            Wait.For(_realm.DsspDefaultDrop());
            // After the drop, further requests are answered with a fault whose reason contains
            // "ended".
            Assert.Contains("ended", Wait.ForFault(_realm.Get()).Reason);
        }
    }
}
