/*
 * Defines the message and state types exchanged with a DSS vision-interface service, plus a helper
 * class that loads the service model and asks a constructor service to create an instance. Each
 * message class offers CopyTo, Clone and a hand-written binary Serialize/Deserialize pair.
 * Serialize writes fields in a fixed order, with a presence byte before each nullable reference,
 * and Deserialize must read them back in exactly that order. Timestamps always travel as UTC ticks
 * and come back with DateTimeKind.Utc. Contract.Identifier ties every type to one XML namespace
 * and serves as the contract that CreateService requests.
 */
namespace NormeNo.Proxy
{
    using Microsoft.Ccr.Core;
    using Size = System.Drawing.Size;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.Services.Constructor;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Serialization;
    using W3C.Soap;

    /// <summary>
    /// Interface state holds a size, a list of named variables, an XML string and a timestamp.
    /// Clone and CopyTo deep-copy the variable list, while strings and the Size struct are shared
    /// or copied by value.
    /// </summary>
    [XmlRoot("InterfaceState", Namespace = Contract.Identifier), DataContract]
    public class InterfaceState : ICloneable, IBinarySerializable
    {
        private Size _size;
        private List<VariableInstance> _variables;
        private string _xmlString;
        private DateTime _timeStamp;

        [DataMember]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [DataMember]
        public List<VariableInstance> Variables
        {
            get { return _variables; }
            set { _variables = value; }
        }

        [DataMember]
        public string XmlString
        {
            get { return _xmlString; }
            set { _xmlString = value; }
        }

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// Copies into an existing object. When this Variables is null, the target keeps whatever
        /// list it already had rather than being set to null. Otherwise the target receives a fresh
        /// list, so later edits to either list do not affect the other.
        /// </summary>
        public void CopyTo(InterfaceState target)
        {
            target.Size = Size;
            if (Variables != null)
            {
                target.Variables = new List<VariableInstance>();
                foreach (VariableInstance item in Variables)
                {
                    // Null entries are kept at their index so positions line up with the source
                    // list.
                    target.Variables.Add(item == null ? null : (VariableInstance)item.Clone());
                }
            }
            target.XmlString = XmlString;
            target.TimeStamp = TimeStamp;
        }

        #region ICloneable Members

        /// <summary>
        /// Works like CopyTo on a fresh instance; because the new object's Variables starts null, a
        /// null source list stays null here.
        /// </summary>
        public virtual object Clone()
        {
            InterfaceState newInstance = new InterfaceState();
            newInstance.Size = Size;
            if (Variables != null)
            {
                newInstance.Variables = new List<VariableInstance>();
                foreach (VariableInstance item in Variables)
                {
                    newInstance.Variables.Add(item == null ? null : (VariableInstance)item.Clone());
                }
            }
            newInstance.XmlString = XmlString;
            newInstance.TimeStamp = TimeStamp;
            return newInstance;
        }

        #endregion ICloneable Members

        #region IBinarySerializable Members

        /// <summary>
        /// Stream layout: Size, then a list presence byte, Int32 count, and a presence byte plus
        /// body per item, then a string presence byte plus string, then Int64 ticks. Example: two
        /// variables with the second null gives 01, 02 00 00 00, 01, item bytes, 00.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Size is an alias for System.Drawing.Size, so this test picks the same branch on
            // both sides; Serialize and Deserialize must keep the same choice or the stream falls
            // out of step.
            if (typeof(IBinarySerializable).IsAssignableFrom(typeof(Size)))
            {
                object obj = Size;
                ((Microsoft.Dss.Core.IBinarySerializable)obj).Serialize(writer);
            }
            else
                Microsoft.Dss.Services.Serializer.BinarySerializerHelper.Serialize(writer, Size);

            // A null list costs a single 0 byte and no count, which tells Deserialize to skip the
            // list entirely.
            if (Variables == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(Variables.Count);
                for (int i = 0; i < Variables.Count; i++)
                {
                    if (Variables[i] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        Variables[i].Serialize(writer);
                    }
                }
            }
            if (XmlString == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(XmlString);
            }
            // ToUniversalTime converts Local and Unspecified values to UTC, so a local 10:00 at
            // UTC+2 is stored as the ticks of 08:00 UTC.
            writer.Write(TimeStamp.ToUniversalTime().Ticks);
        }

        /// <summary>
        /// Fills this instance in the same order Serialize wrote and returns it. A field whose
        /// presence byte is 0 is not assigned and keeps its previous value.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if (typeof(IBinarySerializable).IsAssignableFrom(typeof(Size)))
            {
                // The boxed default Size only exists to reach its Deserialize, whose returned
                // object is unboxed back into the property.
                object temp = new Size();
                Size = (Size)((Microsoft.Dss.Core.IBinarySerializable)temp).Deserialize(reader);
            }
            else
                Size = (Size)Microsoft.Dss.Services.Serializer.BinarySerializerHelper.Deserialize(reader, typeof(Size));

            if (reader.ReadByte() != 0)
            {
                // The count comes straight from the stream, and one presence byte is then read per
                // entry.
                int count = reader.ReadInt32();
                Variables = new List<VariableInstance>();
                for (int i = 0; i < count; ++i)
                {
                    // A null placeholder is appended first so that Variables[i] exists before the
                    // optional assignment; a 0 presence byte leaves it null.
                    Variables.Add(null);
                    if (reader.ReadByte() != 0)
                        Variables[i] = (VariableInstance)new VariableInstance().Deserialize(reader);
                }
            }
            if (reader.ReadByte() != 0)
            {
                XmlString = reader.ReadString();
            }
            // Ticks are always read back as UTC, so callers see a Utc-kind value regardless of the
            // kind that was sent.
            TimeStamp = new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
            return this;
        }

        #endregion IBinarySerializable Members
    }

    /// <summary>
    /// Request for a frame, naming a format Guid and a Size; both members are value types, so
    /// CopyTo and Clone are plain assignments.
    /// </summary>
    [DataContract, XmlRoot("QueryFrameRequest", Namespace = Contract.Identifier)]
    public class QueryFrameRequest : ICloneable, IBinarySerializable
    {
        private Guid _format;
        private Size _size;

        [DataMember]
        public Guid Format
        {
            get { return _format; }
            set { _format = value; }
        }

        [DataMember]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public void CopyTo(QueryFrameRequest target)
        {
            target.Format = Format;
            target.Size = Size;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            QueryFrameRequest newInstance = new QueryFrameRequest();
            newInstance.Format = Format;
            newInstance.Size = Size;
            return newInstance;
        }

        #endregion ICloneable Members

        #region IBinarySerializable Members

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The Guid travels as its default hyphenated string, which new Guid(string) in
            // Deserialize parses back.
            writer.Write(Format.ToString());
            if (typeof(IBinarySerializable).IsAssignableFrom(typeof(Size)))
            {
                object obj = Size;
                ((Microsoft.Dss.Core.IBinarySerializable)obj).Serialize(writer);
            }
            else
                Microsoft.Dss.Services.Serializer.BinarySerializerHelper.Serialize(writer, Size);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Format = new Guid(reader.ReadString());
            if (typeof(IBinarySerializable).IsAssignableFrom(typeof(Size)))
            {
                object temp = new Size();
                Size = (Size)((Microsoft.Dss.Core.IBinarySerializable)temp).Deserialize(reader);
            }
            else
                Size = (Size)Microsoft.Dss.Services.Serializer.BinarySerializerHelper.Deserialize(reader, typeof(Size));
            return this;
        }

        #endregion IBinarySerializable Members
    }

    /// <summary>
    /// Frame reply carrying format, size, raw frame bytes and a timestamp. Clone and CopyTo copy
    /// the byte array so the copy does not share a buffer.
    /// </summary>
    [DataContract, XmlRoot("QueryFrameResponse", Namespace = Contract.Identifier)]
    public class QueryFrameResponse : ICloneable, IBinarySerializable
    {
        private Guid _format;
        private Size _size;
        private Byte[] _frame;
        private DateTime _timeStamp;

        [DataMember]
        public Guid Format
        {
            get { return _format; }
            set { _format = value; }
        }

        [DataMember]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [DataMember]
        public Byte[] Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// A null Frame leaves target.Frame unchanged; otherwise the target gets a new array of the
        /// same length filled with BlockCopy.
        /// </summary>
        public void CopyTo(QueryFrameResponse target)
        {
            target.Format = Format;
            target.Size = Size;
            if (Frame != null)
            {
                // For a one-dimensional byte array GetLength(0) equals Length, so the copy takes
                // every byte.
                target.Frame = new Byte[Frame.GetLength(0)];
                Buffer.BlockCopy(Frame, 0, target.Frame, 0, Frame.GetLength(0));
            }
            target.TimeStamp = TimeStamp;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            QueryFrameResponse newInstance = new QueryFrameResponse();
            newInstance.Format = Format;
            newInstance.Size = Size;
            if (Frame != null)
            {
                newInstance.Frame = new Byte[Frame.GetLength(0)];
                Buffer.BlockCopy(Frame, 0, newInstance.Frame, 0, Frame.GetLength(0));
            }
            newInstance.TimeStamp = TimeStamp;
            return newInstance;
        }

        #endregion ICloneable Members

        #region IBinarySerializable Members

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(Format.ToString());
            if (typeof(IBinarySerializable).IsAssignableFrom(typeof(Size)))
            {
                object obj = Size;
                ((Microsoft.Dss.Core.IBinarySerializable)obj).Serialize(writer);
            }
            else
                Microsoft.Dss.Services.Serializer.BinarySerializerHelper.Serialize(writer, Size);
            // Frame layout is a presence byte, an Int32 length, then the raw bytes. Example: a
            // 3-byte frame writes 01, 03 00 00 00 (BinaryWriter is little-endian), then the three
            // bytes.
            if (Frame == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(Frame.Length);
                writer.Write(Frame);
            }
            // The timestamp is converted to UTC ticks as in InterfaceState, so both classes decode
            // with the same rule.
            writer.Write(TimeStamp.ToUniversalTime().Ticks);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Format = new Guid(reader.ReadString());
            if (typeof(IBinarySerializable).IsAssignableFrom(typeof(Size)))
            {
                object temp = new Size();
                Size = (Size)((Microsoft.Dss.Core.IBinarySerializable)temp).Deserialize(reader);
            }
            else
                Size = (Size)Microsoft.Dss.Services.Serializer.BinarySerializerHelper.Deserialize(reader, typeof(Size));
            // A 0 byte means no length or bytes follow, and Frame keeps its current value.
            if (reader.ReadByte() != 0)
            {
                int frameLength = reader.ReadInt32();
                // ReadBytes reads on until it has frameLength bytes or the stream ends.
                Frame = reader.ReadBytes(frameLength);
            }
            TimeStamp = new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
            return this;
        }

        #endregion IBinarySerializable Members
    }

    /// <summary>
    /// Carries only a timestamp, serialized as eight bytes of UTC ticks.
    /// </summary>
    [DataContract, XmlRoot("UpdateFrameRequest", Namespace = Contract.Identifier)]
    public class UpdateFrameRequest : ICloneable, IBinarySerializable
    {
        private DateTime _timeStamp;

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public void CopyTo(UpdateFrameRequest target)
        {
            target.TimeStamp = TimeStamp;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            UpdateFrameRequest newInstance = new UpdateFrameRequest();
            newInstance.TimeStamp = TimeStamp;
            return newInstance;
        }

        #endregion ICloneable Members

        #region IBinarySerializable Members

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(TimeStamp.ToUniversalTime().Ticks);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            TimeStamp = new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
            return this;
        }

        #endregion IBinarySerializable Members
    }

    /// <summary>
    /// Request to change one variable, with Variable marked IsRequired in the data contract.
    /// </summary>
    [DataContract, XmlRoot("UpdateVariableRequest", Namespace = Contract.Identifier)]
    public class UpdateVariableRequest : ICloneable, IBinarySerializable
    {
        /// <summary>
        /// Starts as an empty instance, so a new request already has a non-null Variable.
        /// </summary>
        VariableInstance _variable = new VariableInstance();

        [DataMember(IsRequired = true)]
        public VariableInstance Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }

        public void CopyTo(UpdateVariableRequest target)
        {
            // The variable is cloned so the target does not share the instance with this request.
            target.Variable = Variable == null ? null : (VariableInstance)Variable.Clone();
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            UpdateVariableRequest newInstance = new UpdateVariableRequest();
            newInstance.Variable = Variable == null ? null : (VariableInstance)Variable.Clone();
            return newInstance;
        }

        #endregion ICloneable Members

        #region IBinarySerializable Members

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (Variable == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                Variable.Serialize(writer);
            }
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // With a 0 presence byte Variable is not touched. On a freshly constructed request it
            // therefore stays the empty instance from the field initializer, so a null sent over
            // the wire arrives as an empty VariableInstance.
            if (reader.ReadByte() != 0)
            {
                Variable = (VariableInstance)new VariableInstance().Deserialize(reader);
            }
            return this;
        }

        #endregion IBinarySerializable Members
    }

    /// <summary>
    /// A name/value string pair, used inside InterfaceState.Variables and UpdateVariableRequest.
    /// </summary>
    [XmlRoot("VariableInstance", Namespace = Contract.Identifier), DataContract]
    public class VariableInstance : ICloneable, IBinarySerializable
    {
        private string _name;
        private string _value;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public void CopyTo(VariableInstance target)
        {
            target.Name = Name;
            target.Value = Value;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            VariableInstance newInstance = new VariableInstance();
            newInstance.Name = Name;
            newInstance.Value = Value;
            return newInstance;
        }

        #endregion ICloneable Members

        #region IBinarySerializable Members

        /// <summary>
        /// Writes two optional strings, each behind a presence byte. BinaryWriter.Write(string)
        /// prefixes a 7-bit encoded length and then the UTF-8 bytes. Example: Name "ab" and Value
        /// null gives 01 02 61 62 00.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (Name == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(Name);
            }
            if (Value == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(Value);
            }
        }

        /// <summary>
        /// Reads Name, then Value, matching the write order; absent strings keep their previous
        /// values.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                Name = reader.ReadString();
            }
            if (reader.ReadByte() != 0)
            {
                Value = reader.ReadString();
            }
            return this;
        }

        #endregion IBinarySerializable Members
    }

    /// <summary>
    /// Static helpers for the contract; the XmlType attribute keeps this class out of the generated
    /// schema.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
        /// <summary>
        /// The namespace used by every XmlRoot in this file, and the contract identifier passed to
        /// the constructor service in CreateService.
        /// </summary>
        public const string Identifier = "http://www.vision-contracts.example/2007/05/interface.html";

        /// <summary>
        /// Loads the service model by deserializing a list of ServiceSummary from an embedded
        /// resource with XmlSerializer. Any exception is printed to the console and null is
        /// returned. The stream is closed in finally whether or not loading succeeded.
        /// </summary>
        public static List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            List<Microsoft.Dss.Services.ContractModel.ServiceSummary> serviceModel = null;
            System.IO.Stream stream = null;
            try
            {
                string resourceName = "NormeNo.Resources.DssModel.dss";
                // GetExecutingAssembly is the assembly holding this code, and the resource name
                // must match its embedded name exactly. A missing resource yields a null stream,
                // which is why finally checks for null.
                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                XmlSerializer ser = new XmlSerializer(typeof(List<Microsoft.Dss.Services.ContractModel.ServiceSummary>));
                serviceModel = (List<Microsoft.Dss.Services.ContractModel.ServiceSummary>)ser.Deserialize(stream);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error retrieving Dss Service Model: {0}", ex.Message);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
            return serviceModel;
        }

        /// <summary>
        /// Builds a ServiceInfoType for this contract, attaches any partners, and posts a Create
        /// message to the constructor port. It returns the response port at once, so the
        /// CreateResponse or Fault arrives later on that port and the caller must receive from it.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            // partners is null when the overload below passes null, and then PartnerList is left
            // unset instead of holding an empty list.
            if (partners != null)
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            // The same responsePort is handed to the Create message and returned, so the reply
            // arrives on the port the caller holds.
            Create createOp = new Create(serviceInfo, responsePort);
            contructorServicePort.Post(createOp);
            return responsePort;
        }

        /// <summary>
        /// Passing the literal null binds to the params array itself, so partners is null rather
        /// than an array containing one null entry.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            return CreateService(contructorServicePort, null);
        }
    }
}
