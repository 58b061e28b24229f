/*
 * Defines six message types that carry program source text, an error string, a pair of capture
 * flags, a name/value pair, and a frame with its format, size, bytes and time stamp. Each type can
 * copy its fields into another instance of the same type (CopyTo) or into a new one (Clone), and
 * can write itself to a BinaryWriter and read itself back from a BinaryReader. The binary layout
 * is positional, so Deserialize must read fields in the exact order Serialize wrote them.
 * Reference-typed fields are preceded by a flag byte: 0 means null and nothing follows, 1 means a
 * value follows.
 */
namespace NormeNo.Proxy
{
    using System;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Transforms;
    

    /// <summary>
    /// ExecuteProgramRequest
    /// </summary>
    [DataContract()]
    [XmlRootAttribute("ExecuteProgramRequest", Namespace="http://www.normeno.com/2007/05/interface.html")]
    public class ExecuteProgramRequest: ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Backing text for Source, which may be null; Serialize encodes null as a single 0 byte
        /// with no string after it.
        /// </summary>
        private string _source;
        [DataMember(IsRequired=true)]
        public string Source
        {
            get
            {
                return _source;                
            }
            set
            {
                _source = value;                
            }
        }
        

        /// <summary>
        /// Copy To
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The as cast gives null both for a target of another type and for a null target, so
            // both cases end in this ArgumentException rather than failing later.
            ExecuteProgramRequest targetTyped = target as ExecuteProgramRequest;
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // Strings are immutable, so sharing the reference between source and target cannot let
            // a later change to one reach the other.
            targetTyped.Source = this.Source;
            
        }


        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone() 
        {
            // Unlike CopyTo, Clone cannot fail on its argument because it builds its own target.
            ExecuteProgramRequest target = new ExecuteProgramRequest();
            
            target.Source = this.Source;
            
            return target;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The layout is a flag byte, then BinaryWriter's length-prefixed UTF-8 string. For
            // example, Source "ab" is written as 01 02 61 62: the flag, a 7-bit encoded length of
            // 2, then the two character bytes.
            if (this.Source == null) writer.Write((byte)0); else { writer.Write((byte)1);writer.Write(this.Source); }
        }
        
        public virtual Object Deserialize(System.IO.BinaryReader reader)
        {
            // A 0 flag leaves Source untouched rather than setting it to null, so a reused
            // instance keeps its earlier value. Any nonzero flag is treated as present. Returning
            // this lets a caller use the result directly.
            if (reader.ReadByte() == 0){} else {this.Source = reader.ReadString();}
            return this;
        }
    }
    
    /// <summary>
    /// ExecuteProgramResponse
    /// </summary>
    [DataContract()]
    [XmlRootAttribute("ExecuteProgramResponse", Namespace="http://www.normeno.com/2007/05/interface.html")]
    public class ExecuteProgramResponse: ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Backing text for Error; it is nullable and uses the same flag-byte encoding as
        /// ExecuteProgramRequest.Source.
        /// </summary>
        private string _error;
        [DataMember(IsRequired=true)]
        public string Error
        {
            get
            {
                return _error;                
            }
            set
            {
                _error = value;                
            }
        }
        

        /// <summary>
        /// Copy To
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ExecuteProgramResponse targetTyped = target as ExecuteProgramResponse;
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            targetTyped.Error = this.Error;
            
        }


        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone() 
        {
            ExecuteProgramResponse target = new ExecuteProgramResponse();
            
            target.Error = this.Error;
            
            return target;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // A null Error becomes one 0 byte; otherwise a 1 byte is followed by the
            // length-prefixed string.
            if (this.Error == null) writer.Write((byte)0); else { writer.Write((byte)1);writer.Write(this.Error); }
        }
        
        public virtual Object Deserialize(System.IO.BinaryReader reader)
        {
            // This mirrors Serialize. A 0 flag leaves the current Error value as it was.
            if (reader.ReadByte() == 0){} else {this.Error = reader.ReadString();}
            return this;
        }
    }
    
    /// <summary>
    /// SetCaptureRequest
    /// </summary>
    [DataContract()]
    [XmlRootAttribute("SetCaptureRequest", Namespace="http://www.normeno.com/2007/05/interface.html")]
    public class SetCaptureRequest: ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// These flags are value types with no null case, so each one is written as exactly one
        /// byte with no presence flag in front.
        /// </summary>
        private bool _captureVariable;
        [DataMember()]
        public bool captureVariable
        {
            get
            {
                return _captureVariable;                
            }
            set
            {
                _captureVariable = value;                
            }
        }

        private bool _captureImage;
        [DataMember()]
        public bool captureImage
        {
            get
            {
                return _captureImage;                
            }
            set
            {
                _captureImage = value;                
            }
        }
        

        /// <summary>
        /// Copy To
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetCaptureRequest targetTyped = target as SetCaptureRequest;
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // Both flags are plain bool copies, so the target ends up fully independent of this
            // instance.
            targetTyped.captureVariable = this.captureVariable;
            targetTyped.captureImage = this.captureImage;
            
        }


        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone() 
        {
            SetCaptureRequest target = new SetCaptureRequest();
            
            target.captureVariable = this.captureVariable;
            target.captureImage = this.captureImage;
            
            return target;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // This writes two bytes in a fixed order, captureVariable first. For example, true and
            // false become 01 00. Reordering either this method or Deserialize would swap the
            // flags on the receiving side.
            writer.Write(this.captureVariable);writer.Write(this.captureImage);
        }
        
        public virtual Object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the two bytes in the same order Serialize wrote them.
            this.captureVariable = reader.ReadBoolean();this.captureImage = reader.ReadBoolean();
            return this;
        }
    }
    
    /// <summary>
    /// VariableInstance - Dss Proxy Data Contract
    /// </summary>
    [DataContract()]
    [XmlRootAttribute("VariableInstance", Namespace="http://www.normeno.com/2007/05/interface.html")]
    public class VariableInstance: ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Name and Value are nullable independently of each other, so each one gets its own
        /// presence flag when serialized.
        /// </summary>
        private string _name;
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        
        
        private string _value;
        [DataMember]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        
        
        /// <summary>
        /// Copy To
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            VariableInstance targetTyped = target as VariableInstance;
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // Both strings are assigned by reference, which is enough because strings are
            // immutable.
            targetTyped.Name = this.Name;
            targetTyped.Value = this.Value;
        }


        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone() 
        {
            VariableInstance target = new VariableInstance();
            
            target.Name = this.Name;
            target.Value = this.Value;
    
            return target;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Each field is encoded separately. For example, Name "x" with Value null is written
            // as 01 01 78 00: a flag, length 1, the character, then a 0 flag for the missing
            // Value.
            if (this.Name == null) writer.Write((byte)0); else { writer.Write((byte)1);writer.Write(this.Name); }
            if (this.Value == null) writer.Write((byte)0); else { writer.Write((byte)1);writer.Write(this.Value); }
        }
        
        public virtual Object Deserialize(System.IO.BinaryReader reader)
        {
            // The reads must follow the Name-then-Value order of Serialize. Each 0 flag leaves the
            // matching property unchanged.
            if (reader.ReadByte() == 0){} else {this.Name = reader.ReadString();}
            if (reader.ReadByte() == 0){} else {this.Value = reader.ReadString();}
            
            return this;
        }
    }
    
    /// <summary>
    /// SetFrameResponse
    /// </summary>
    [DataContract()]
    [XmlRootAttribute("SetFrameResponse", Namespace="http://www.normeno.com/2007/05/interface.html")]
    public class SetFrameResponse: ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// The Guid is a value type and so is never null; Serialize writes it as text rather than
        /// as raw bytes.
        /// </summary>
        private System.Guid _format;
        [DataMember()]
        public System.Guid Format
        {
            get
            {
                return _format;                
            }
            set
            {
                _format = value;                
            }
        }

        /// <summary>
        /// System.Drawing.Size is a struct, so assigning it copies the width and height by value.
        /// </summary>
        private System.Drawing.Size _size;
        [DataMember()]
        public System.Drawing.Size Size
        {
            get
            {
                return _size;                
            }
            set
            {
                _size = value;                
            }
        }

        /// <summary>
        /// The frame bytes are the only mutable reference field in these types. CopyTo and Clone
        /// therefore allocate a fresh array instead of sharing this one.
        /// </summary>
        private byte[] _frame;
        [DataMember()]
        public byte[] Frame
        {
            get
            {
                return _frame;                
            }
            set
            {
                _frame = value;                
            }
        }

        /// <summary>
        /// A DateTime value; it is serialized through the DSS helper pair rather than by a direct
        /// BinaryWriter call.
        /// </summary>
        private System.DateTime _timeStamp;
        [DataMember()]
        public System.DateTime TimeStamp
        {
            get
            {
                return _timeStamp;                
            }
            set
            {
                _timeStamp = value;                
            }
        }
        

        /// <summary>
        /// Copy To
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetFrameResponse targetTyped = target as SetFrameResponse;
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            targetTyped.Format = this.Format;
            targetTyped.Size = this.Size;
            // This is a deep copy, so changing a byte in either object's Frame afterwards does not
            // affect the other. For example, a 4-byte source frame yields a new 4-byte array
            // holding the same bytes.
            if (this.Frame != null)
            {
                // For a one-dimensional array, GetLength(0) equals Length.
                targetTyped.Frame = new byte[this.Frame.GetLength(0)];
                Buffer.BlockCopy(this.Frame, 0, targetTyped.Frame, 0, this.Frame.GetLength(0));
            }
            targetTyped.TimeStamp = this.TimeStamp;
            
        }


        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone() 
        {
            SetFrameResponse target = new SetFrameResponse();
            
            target.Format = this.Format;
            target.Size = this.Size;
            if (this.Frame != null)
            {
                // Same deep copy as in CopyTo, so the clone owns its own buffer.
                target.Frame = new byte[this.Frame.GetLength(0)];
                Buffer.BlockCopy(this.Frame, 0, target.Frame, 0, this.Frame.GetLength(0));
            }
            target.TimeStamp = this.TimeStamp;
            
            return target;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Guid.ToString() produces the default hyphenated text form, which the Guid(string)
            // constructor in Deserialize parses back.
            writer.Write(this.Format.ToString());
            // Size goes through the DSS helper as XML. Deserialize must read it with
            // DeserializeXml and the same Size type for the layout to line up.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeAsXml(writer, this.Size);
            // BinaryWriter.Write(byte[]) writes no length, so an Int32 count is written first. For
            // example, a 3-byte frame becomes 01, then 03 00 00 00 in little-endian order, then
            // the three bytes. A null frame is just 00.
            if (this.Frame == null) writer.Write((byte)0); else { writer.Write((byte)1);writer.Write(this.Frame.Length); writer.Write(this.Frame); }
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }
        
        public virtual Object Deserialize(System.IO.BinaryReader reader)
        {
            // Fields are read in the order Format, Size, Frame, TimeStamp, matching Serialize. A
            // malformed Guid string makes the Guid constructor throw here.
            this.Format = new Guid(reader.ReadString());
            this.Size = (System.Drawing.Size)Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeXml(reader, typeof(System.Drawing.Size));
            // The stored Int32 count tells ReadBytes how many bytes make up the frame. A 0 flag
            // leaves Frame as it was.
            if (reader.ReadByte() == 0){} else {int frameLength = reader.ReadInt32();this.Frame = reader.ReadBytes(frameLength);}
            // TimeStamp is restored by the helper that pairs with SerializeDateTime.
            this.TimeStamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }
    
    /// <summary>
    /// SetCaptureResponse
    /// </summary>
    [DataContract()]
    [XmlRootAttribute("SetCaptureResponse", Namespace="http://www.normeno.com/2007/05/interface.html")]
    public class SetCaptureResponse: ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// SetCaptureResponse has the same two flags as SetCaptureRequest and is encoded in the
        /// same two-byte form.
        /// </summary>
        private bool _captureVariable;
        [DataMember()]
        public bool captureVariable
        {
            get
            {
                return _captureVariable;                
            }
            set
            {
                _captureVariable = value;                
            }
        }

        private bool _captureImage;
        [DataMember()]
        public bool captureImage
        {
            get
            {
                return _captureImage;                
            }
            set
            {
                _captureImage = value;                
            }
        }
        

        /// <summary>
        /// Copy To
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetCaptureResponse targetTyped = target as SetCaptureResponse;
            if (targetTyped == null) throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            targetTyped.captureVariable = this.captureVariable;
            targetTyped.captureImage = this.captureImage;
            
        }


        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone() 
        {
            SetCaptureResponse target = new SetCaptureResponse();
            
            target.captureVariable = this.captureVariable;
            target.captureImage = this.captureImage;
            
            return target;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Two bytes, captureVariable then captureImage; Deserialize depends on this order.
            writer.Write(this.captureVariable);writer.Write(this.captureImage);
        }
        
        public virtual Object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the flags in the order Serialize wrote them, so true then false arrives as 01
            // 00.
            this.captureVariable = reader.ReadBoolean();this.captureImage = reader.ReadBoolean();
            return this;
        }
    }
}
