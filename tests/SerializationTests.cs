/*
 * Checks the binary serialization of NormeNo proxy types, both current ones and older ones reached
 * through the extern alias Older. Each value is written with Serialize, read back with Deserialize
 * into a new instance, and its fields are compared. RoundTrip also requires that reading consumes
 * exactly the bytes written. The cases cover null list entries, null strings and arrays, a
 * preserved DateTime kind, Clone and CopyTo giving independent copies, and a stream that delivers
 * its bytes in small reads.
 */
extern alias Older;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Dss.Core;
using NormeNo.Proxy;
using Xunit;
using OlderState = Older::NormeNo.Proxy.InterfaceState;
using OlderFrame = Older::NormeNo.Proxy.QueryFrameResponse;
using OlderVariable = Older::NormeNo.Proxy.VariableInstance;
using OlderUpdateVariable = Older::NormeNo.Proxy.UpdateVariableRequest;

namespace Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Setting the kind to UTC lets the round trip check that Kind survives as well as the
        /// ticks.
        /// </summary>
        static readonly DateTime Stamp = new DateTime(2007, 5, 1, 12, 30, 0, DateTimeKind.Utc);

        /// <summary>
        /// Writes the value, reads it into a new instance and checks that every byte was read.
        /// </summary>
        static T RoundTrip<T>(IBinarySerializable value) where T : IBinarySerializable, new()
        {
            MemoryStream stream = new MemoryStream();
            value.Serialize(new BinaryWriter(stream));
            stream.Position = 0;
            // The value returned by Deserialize is used, cast to T, rather than the fresh instance
            // it was called on.
            T copy = (T)new T().Deserialize(new BinaryReader(stream));
            // Position equal to Length means the reader took every written byte and no more. A
            // field written but not read, or read but not written, fails here.
            Assert.Equal(stream.Length, stream.Position);
            return copy;
        }

        static VariableInstance Variable(string name, string value)
        {
            VariableInstance variable = new VariableInstance();
            variable.Name = name;
            variable.Value = value;
            return variable;
        }

        [Fact]
        public void InterfaceStateRoundTripsWithANullVariableAndNoProgram()
        {
            InterfaceState state = new InterfaceState();
            state.Size = new Size(320, 240);
            state.Variables = new List<VariableInstance>();
            state.Variables.Add(Variable("LEFT_MOTOR", "255"));
            // A null entry in the middle and a variable with a null Value must both come back with
            // the list's count and order intact.
            state.Variables.Add(null);
            state.Variables.Add(Variable("RIGHT_MOTOR", null));
            state.TimeStamp = Stamp;

            InterfaceState copy = RoundTrip<InterfaceState>(state);

            Assert.Equal(new Size(320, 240), copy.Size);
            Assert.Equal(3, copy.Variables.Count);
            Assert.Equal("LEFT_MOTOR", copy.Variables[0].Name);
            Assert.Equal("255", copy.Variables[0].Value);
            Assert.Null(copy.Variables[1]);
            Assert.Equal("RIGHT_MOTOR", copy.Variables[2].Name);
            Assert.Null(copy.Variables[2].Value);
            // XmlString was never set, so it must read back as null.
            Assert.Null(copy.XmlString);
            Assert.Equal(Stamp, copy.TimeStamp);
            Assert.Equal(DateTimeKind.Utc, copy.TimeStamp.Kind);
        }

        [Fact]
        public void FramesRoundTripWithTheirPixels()
        {
            SetFrameRequest frame = new SetFrameRequest();
            // A random Guid makes sure the exact written format is what comes back.
            frame.Format = Guid.NewGuid();
            frame.Size = new Size(2, 1);
            frame.pixels = new byte[] { 1, 2, 3, 4, 5, 6 };
            frame.TimeStamp = Stamp;
            QueryFrameResponse response = new QueryFrameResponse();
            response.Size = new Size(1, 1);
            response.Frame = new byte[] { 7, 8, 9 };

            SetFrameRequest frameCopy = RoundTrip<SetFrameRequest>(frame);
            QueryFrameResponse responseCopy = RoundTrip<QueryFrameResponse>(response);

            Assert.Equal(frame.Format, frameCopy.Format);
            Assert.Equal(frame.Size, frameCopy.Size);
            Assert.Equal(frame.pixels, frameCopy.pixels);
            Assert.Equal(Stamp, frameCopy.TimeStamp);
            // A Format that was never set reads back as Guid.Empty.
            Assert.Equal(Guid.Empty, responseCopy.Format);
            Assert.Equal(new byte[] { 7, 8, 9 }, responseCopy.Frame);
            // A response with no Frame reads back as null, not as an empty array.
            Assert.Null(RoundTrip<QueryFrameResponse>(new QueryFrameResponse()).Frame);
        }

        [Fact]
        public void CloneAndCopyToGiveIndependentCopies()
        {
            SetFrameRequest frame = new SetFrameRequest();
            frame.pixels = new byte[] { 1, 2, 3 };
            InterfaceState state = new InterfaceState();
            state.Variables = new List<VariableInstance>();
            state.Variables.Add(Variable("A", "1"));

            SetFrameRequest clone = (SetFrameRequest)frame.Clone();
            InterfaceState target = new InterfaceState();
            state.CopyTo(target);
            // Changing the clone's pixels must leave the original's untouched, so Clone copies the
            // array as well.
            clone.pixels[0] = 9;
            // Changing the target's variable must leave the source's untouched, so CopyTo copies
            // each VariableInstance too.
            target.Variables[0].Value = "2";

            Assert.Equal(1, frame.pixels[0]);
            Assert.Equal("1", state.Variables[0].Value);
            Assert.Equal("2", target.Variables[0].Value);
            // CopyTo into a different type throws ArgumentException.
            Assert.Throws<ArgumentException>(delegate { state.CopyTo(new SetFrameRequest()); });
        }

        [Fact]
        public void OlderProxyTypesRoundTripThroughTheirBinaryForm()
        {
            OlderState state = new OlderState();
            state.Size = new Size(320, 240);
            state.Variables = new List<OlderVariable>();
            OlderVariable variable = new OlderVariable();
            variable.Name = "LEFT_MOTOR";
            variable.Value = "255";
            // The older state also starts its list with a null entry, which must survive the round
            // trip.
            state.Variables.Add(null);
            state.Variables.Add(variable);
            state.XmlString = "<program/>";
            state.TimeStamp = Stamp;
            OlderFrame frame = new OlderFrame();
            frame.Frame = new byte[] { 1, 2, 3 };
            frame.TimeStamp = Stamp;
            OlderUpdateVariable update = new OlderUpdateVariable();
            update.Variable = variable;

            OlderState stateCopy = RoundTrip<OlderState>(state);
            OlderFrame frameCopy = RoundTrip<OlderFrame>(frame);

            Assert.Equal(new Size(320, 240), stateCopy.Size);
            Assert.Null(stateCopy.Variables[0]);
            Assert.Equal("255", stateCopy.Variables[1].Value);
            Assert.Equal("<program/>", stateCopy.XmlString);
            Assert.Equal(Stamp, stateCopy.TimeStamp);
            Assert.Equal(new byte[] { 1, 2, 3 }, frameCopy.Frame);
            Assert.Equal("LEFT_MOTOR", RoundTrip<OlderUpdateVariable>(update).Variable.Name);

            // A stream may hand the frame's bytes over in several reads.
            MemoryStream written = new MemoryStream();
            frame.Serialize(new BinaryWriter(written));
            // ChunkedStream hands over at most two bytes per Read, so the three-byte frame needs
            // at least two reads. The timestamp check after it shows the reader stayed aligned on
            // the bytes that follow the frame.
            OlderFrame chunkedCopy = (OlderFrame)new OlderFrame().Deserialize(new BinaryReader(new ChunkedStream(written.ToArray())));
            Assert.Equal(new byte[] { 1, 2, 3 }, chunkedCopy.Frame);
            Assert.Equal(Stamp, chunkedCopy.TimeStamp);
        }

        /// <summary>
        /// A stream that returns at most two bytes a read.
        /// </summary>
        class ChunkedStream : MemoryStream
        {
            public ChunkedStream(byte[] bytes) : base(bytes) { }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Each read is capped at two bytes, and base.Read still advances Position by the
                // amount actually read.
                return base.Read(buffer, offset, Math.Min(count, 2));
            }
        }
    }
}
