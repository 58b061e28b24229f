using Microsoft.Ccr.Core;
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using xml_ns = W3C.Xml;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Serializer;
namespace NormeNo.Proxy
{
    /// <summary>
    /// NormeNo Contract class
    /// </summary>
    [XmlRoot("InterfaceState", Namespace=Contract.Identifier)]
    [DataContract()]
    public class InterfaceState : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Size
        /// </summary>
        private System.Drawing.Size _size  = new System.Drawing.Size();
        
        /// <summary>
        /// Variables
        /// </summary>
        private System.Collections.Generic.List<VariableInstance> _variables;
        
        /// <summary>
        /// XmlString
        /// </summary>
        private string _xmlString;
        
        /// <summary>
        /// TimeStamp
        /// </summary>
        private System.DateTime _timeStamp  = new System.DateTime();
        
        /// <summary>
        /// Size Property
        /// </summary>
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
        /// Variables Property
        /// </summary>
        [DataMember()]
        public System.Collections.Generic.List<VariableInstance> Variables
        {
            get
            {
                return _variables;
            }
            set
            {
                _variables = value;
            }
        }

        /// <summary>
        /// XmlString Property
        /// </summary>
        [DataMember()]
        public string XmlString
        {
            get
            {
                return _xmlString;
            }
            set
            {
                _xmlString = value;
            }
        }

        /// <summary>
        /// TimeStamp Property
        /// </summary>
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Only another InterfaceState is accepted as target; any other type, or null, makes
            // the cast give null and the copy throws before any field is touched.
            InterfaceState typedTarget = target as InterfaceState;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            // Size is a struct, so this assignment copies the width and height rather than sharing
            // them.
            typedTarget.Size = this.Size;
            // When the source list is null the target's Variables is not assigned, so the target
            // keeps whatever list it already had.
            if (this.Variables != null)
            {
                // A new list is built so that later changes to either object's list do not show up
                // in the other.
                typedTarget.Variables = new System.Collections.Generic.List<VariableInstance>();
                // Each entry is cloned, not shared, and null entries stay null at the same index,
                // so the copy has the same count and order as the source.
                foreach (VariableInstance item in this.Variables)
                    typedTarget.Variables.Add(item == null ? null : (VariableInstance)item.Clone());
            }
            // Strings are immutable, so sharing the reference is enough for a full copy.
            typedTarget.XmlString = this.XmlString;
            typedTarget.TimeStamp = this.TimeStamp;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            // Clone follows the same rules as CopyTo, but always starts from a fresh instance, so
            // a null source list gives a null list in the copy.
            InterfaceState newCopy = new InterfaceState();
            newCopy.Size = this.Size;
            if (this.Variables != null)
            {
                newCopy.Variables = new System.Collections.Generic.List<VariableInstance>();
                foreach (VariableInstance item in this.Variables)
                    newCopy.Variables.Add(item == null ? null : (VariableInstance)item.Clone());
            }
            newCopy.XmlString = this.XmlString;
            newCopy.TimeStamp = this.TimeStamp;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The field order written here must match the order read in Deserialize exactly: Size,
            // Variables, XmlString, TimeStamp. Reordering either side misreads every field after
            // the change.
            BinarySerializationHelper.SerializeAsXml(writer, this.Size);
            // A leading flag byte tells null apart from an empty list: 0 means null, 1 means a
            // count and items follow.
            if (this.Variables == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // The count is written as a four-byte Int32 before the items. For example, two
                // variables with the second one null are written as 1, 2, then 1 followed by the
                // first item's XML, then 0.
                writer.Write(this.Variables.Count);
                // Each item carries its own flag byte, so null entries keep their place in the
                // list after a round trip.
                for (int i = 0; i < this.Variables.Count; ++i)
                    if (this.Variables[i] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        BinarySerializationHelper.SerializeAsXml(writer, this.Variables[i]);
                    }
            }
            if (this.XmlString == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // BinaryWriter writes a string with a length prefix, which lets ReadString in
                // Deserialize know where the string ends.
                writer.Write(this.XmlString);
            }
            // TimeStamp is written last; its encoding belongs to the helper and must be read back
            // with the matching helper call.
            BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // Reads in the same order Serialize writes; the first value is the Size XML block.
            this.Size = ((System.Drawing.Size)(BinarySerializationHelper.DeserializeXml(reader, typeof(System.Drawing.Size))));
            // A zero flag leaves Variables as it already was on this instance; it is not set to
            // null.
            if (reader.ReadByte() != 0)
            {
                // The count is read as an Int32 to match the Write(int) in Serialize.
                int Variables_count = reader.ReadInt32();
                this.Variables = new System.Collections.Generic.List<VariableInstance>();
                for (int i = 0; i < Variables_count; ++i)
                {
                    // A placeholder is added first so that index i exists when it is assigned
                    // below; a zero item flag leaves that slot null.
                    this.Variables.Add(default(VariableInstance));
                    if (reader.ReadByte() != 0)
                        this.Variables[i] = ((VariableInstance)(BinarySerializationHelper.DeserializeXml(reader, typeof(VariableInstance))));
                }
            }
            // The XmlString flag byte is read here; a zero flag leaves XmlString unchanged.
            if (reader.ReadByte() != 0)
                this.XmlString = reader.ReadString();
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            // Returns this same instance filled in, not a new object.
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo Contract class
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public sealed class Contract
    {
        /// <summary>
        /// NormeNo Contract identifier
        /// </summary>
        public const string Identifier = "http://www.normeno.com/2007/05/interface.html";
        
        /// <summary>
        /// Default Service Constructor
        /// </summary>
        /// <returns>Service Information</returns>
        public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            // The summaries are read from the assembly that holds this Contract type, so they
            // cover every contract type defined in that assembly.
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader loader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }
        
        /// <summary>
        /// Create Service Port
        /// </summary>
        /// <param name="contructorServicePort">Service Constructor port of the new service instance</param>
        /// <returns>
        /// PortSet containing a CreateResponse or Fault
        /// </returns>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            // The response port is returned to the caller at once; the CreateResponse or Fault
            // arrives on it later, after the constructor service handles the posted Create.
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> response = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            // Identifier names the contract of the new instance; it is also the XML namespace for
            // every message in this file, so changing it changes the contract on the wire.
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Identifier, null);
            
            // With no partners the PartnerList is left as ServiceInfoType sets it; otherwise the
            // list is copied from the array, so later changes to the array do not affect the
            // request.
            if (partners != null) serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            Microsoft.Dss.Services.Constructor.Create contructorCreate = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            // Posting does not wait; the caller must receive on the returned port to learn whether
            // creation succeeded.
            contructorServicePort.Post(contructorCreate);
            return response;
        }
        
        /// <summary>
        /// Create Service Port
        /// </summary>
        /// <param name="contructorServicePort">Service Constructor port of the new service instance</param>
        /// <returns>
        /// PortSet containing a CreateResponse or Fault
        /// </returns>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
        {
            // Passing null to the params array sets partners to null itself, not to an array with
            // one null entry, so no partner list is set.
            return CreateService(contructorServicePort, null);
        }
    }
        
    #region States
    /// <summary>
    /// NormeNo contract class used to provide information about the internal state of the NormeNo system
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("QueryFrameRequest", Namespace=Contract.Identifier)]
    public class QueryFrameRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// NormeNo contract class that defines the requested format to return back the current image
        /// </summary>
        private System.Guid _format  = new System.Guid();
        
        /// <summary>
        /// NormeNo contract class that defines the requested image size to return back the current image
        /// </summary>
        private System.Drawing.Size _size  = new System.Drawing.Size();
        
        /// <summary>
        /// NormeNo contract class that defines the requested format to return back the current image Property
        /// </summary>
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
        /// NormeNo contract class that defines the requested image size to return back the current image Property
        /// </summary>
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Only another QueryFrameRequest is accepted; Format and Size are value types, so
            // plain assignment gives an independent copy.
            QueryFrameRequest typedTarget = target as QueryFrameRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            typedTarget.Format = this.Format;
            typedTarget.Size = this.Size;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            QueryFrameRequest newCopy = new QueryFrameRequest();
            newCopy.Format = this.Format;
            newCopy.Size = this.Size;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The Guid is sent as its string form and parsed back by the Guid string constructor
            // in Deserialize, so both ends must use these same two calls.
            writer.Write(this.Format.ToString());
            // Size follows the Format string; Deserialize reads them in the same order.
            BinarySerializationHelper.SerializeAsXml(writer, this.Size);
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // A string that is not a valid Guid makes the Guid constructor throw, and nothing
            // after Format is read.
            this.Format = new System.Guid(reader.ReadString());
            this.Size = ((System.Drawing.Size)(BinarySerializationHelper.DeserializeXml(reader, typeof(System.Drawing.Size))));
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo contract class used to provide information about the internal state of the NormeNo system
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("QueryFrameResponse", Namespace=Contract.Identifier)]
    public class QueryFrameResponse : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// NormeNo contract class that defines the format of the returned frame
        /// </summary>
        private System.Guid _format  = new System.Guid();
        
        /// <summary>
        /// NormeNo contract class that defines the size of the returned frame
        /// </summary>
        private System.Drawing.Size _size  = new System.Drawing.Size();
        
        /// <summary>
        /// NormeNo contract class that defines the actual image pixel values for the current frame
        /// </summary>
        private System.Byte[] _frame  = null;
        
        /// <summary>
        /// NormeNo contract class that defines the time stamp of the current frame
        /// </summary>
        private System.DateTime _timeStamp  = new System.DateTime();
        
        /// <summary>
        /// NormeNo contract class that defines the format of the returned frame Property
        /// </summary>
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
        /// NormeNo contract class that defines the size of the returned frame Property
        /// </summary>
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
        /// NormeNo contract class that defines the actual image pixel values for the current frame Property
        /// </summary>
        [DataMember()]
        public System.Byte[] Frame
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
        /// NormeNo contract class that defines the time stamp of the current frame Property
        /// </summary>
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            QueryFrameResponse typedTarget = target as QueryFrameResponse;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            typedTarget.Format = this.Format;
            typedTarget.Size = this.Size;
            // When Frame is null the target's Frame is not assigned and keeps its old value.
            if (this.Frame != null)
            {
                // A new buffer of the same length is made so that the copy never shares pixel
                // bytes with the source.
                typedTarget.Frame = new Byte[this.Frame.GetLength(0)];
                // BlockCopy counts in bytes; for a byte array the byte count equals the element
                // count, so the whole frame is copied.
                Buffer.BlockCopy(this.Frame, 0, typedTarget.Frame, 0, this.Frame.GetLength(0));
            }
            typedTarget.TimeStamp = this.TimeStamp;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            QueryFrameResponse newCopy = new QueryFrameResponse();
            newCopy.Format = this.Format;
            newCopy.Size = this.Size;
            if (this.Frame != null)
            {
                // Same byte-for-byte copy as CopyTo; a null Frame stays null in the new copy.
                newCopy.Frame = new Byte[this.Frame.GetLength(0)];
                Buffer.BlockCopy(this.Frame, 0, newCopy.Frame, 0, this.Frame.GetLength(0));
            }
            newCopy.TimeStamp = this.TimeStamp;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // Wire order is Format, Size, Frame, TimeStamp; Deserialize must read in this same
            // order.
            writer.Write(this.Format.ToString());
            BinarySerializationHelper.SerializeAsXml(writer, this.Size);
            if (this.Frame == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // The length is written as an Int32 ahead of the raw bytes. For example, a 640 by
                // 480 frame at three bytes per pixel gives a length of 921600 followed by that
                // many bytes.
                writer.Write(this.Frame.Length);
                // The array is written raw, with no prefix of its own, so the count written just
                // above is the only record of its size.
                writer.Write(this.Frame);
            }
            BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            this.Format = new System.Guid(reader.ReadString());
            this.Size = ((System.Drawing.Size)(BinarySerializationHelper.DeserializeXml(reader, typeof(System.Drawing.Size))));
            // A zero flag leaves Frame as it already was on this instance.
            if (reader.ReadByte() != 0)
            {
                int Frame_length = reader.ReadInt32();
                // ReadBytes returns fewer bytes than asked for if the stream ends first, so Frame
                // can be shorter than the length that was written.
                this.Frame = reader.ReadBytes(Frame_length);
            }
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo Contract class which defines operations with state of variables within NormeNo
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("QueryVariableRequest", Namespace=Contract.Identifier)]
    public class QueryVariableRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// NormeNo variable name
        /// </summary>
        private string _name;
        
        /// <summary>
        /// NormeNo variable name Property
        /// </summary>
        [DataMember()]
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            QueryVariableRequest typedTarget = target as QueryVariableRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            typedTarget.Name = this.Name;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            QueryVariableRequest newCopy = new QueryVariableRequest();
            newCopy.Name = this.Name;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // A flag byte is written before the name so that a null Name comes back as null rather
            // than as an empty string.
            if (this.Name == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Name);
            }
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // A zero flag leaves Name unchanged.
            if (reader.ReadByte() != 0)
                this.Name = reader.ReadString();
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo Contract class which defines operations with state of variables within NormeNo
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("QueryVariableResponse", Namespace=Contract.Identifier)]
    public class QueryVariableResponse : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// NormeNo variable name
        /// </summary>
        private string _name;
        
        /// <summary>
        /// NormeNo variable value
        /// </summary>
        private string _value;
        
        /// <summary>
        /// NormeNo variable name Property
        /// </summary>
        [DataMember()]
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

        /// <summary>
        /// NormeNo variable value Property
        /// </summary>
        [DataMember()]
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            QueryVariableResponse typedTarget = target as QueryVariableResponse;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            typedTarget.Name = this.Name;
            typedTarget.Value = this.Value;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            QueryVariableResponse newCopy = new QueryVariableResponse();
            newCopy.Name = this.Name;
            newCopy.Value = this.Value;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // Name and Value each get their own flag byte, so either one can be null on its own.
            if (this.Name == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Name);
            }
            if (this.Value == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Value);
            }
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // Reads the flags in the same order Serialize writes them: Name first, then Value.
            if (reader.ReadByte() != 0)
                this.Name = reader.ReadString();
            if (reader.ReadByte() != 0)
                this.Value = reader.ReadString();
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo Contract class which defines operations with state of variables within NormeNo
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("QueryVariablesRequest", Namespace=Contract.Identifier)]
    public class QueryVariablesRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// List of NormeNo variables
        /// </summary>
        private System.Collections.Generic.List<string> __names;
        
        /// <summary>
        /// List of NormeNo variables Property
        /// </summary>
        [DataMember()]
        public System.Collections.Generic.List<string> _names
        {
            get
            {
                return __names;
            }
            set
            {
                __names = value;
            }
        }


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            QueryVariablesRequest typedTarget = target as QueryVariablesRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            // When the source list is null the target's list is not assigned and keeps its old
            // value.
            if (this._names != null)
            {
                typedTarget._names = new System.Collections.Generic.List<string>();
                // Strings are immutable, so copying the references gives an independent list.
                foreach (string item in this._names)
                    typedTarget._names.Add(item);
            }
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            QueryVariablesRequest newCopy = new QueryVariablesRequest();
            if (this._names != null)
            {
                newCopy._names = new System.Collections.Generic.List<string>();
                foreach (string item in this._names)
                    newCopy._names.Add(item);
            }
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // A flag byte of 0 means the whole list is null, and 1 means a count and the items
            // follow.
            if (this._names == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this._names.Count);
                // Each name has its own flag byte, so null names keep their place in the list.
                for (int i = 0; i < this._names.Count; ++i)
                    if (this._names[i] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        writer.Write(this._names[i]);
                    }
            }
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                int _names_count = reader.ReadInt32();
                this._names = new System.Collections.Generic.List<string>();
                for (int i = 0; i < _names_count; ++i)
                {
                    // A placeholder is added first so that index i exists when it is assigned; a
                    // zero flag leaves that entry null.
                    this._names.Add(default(string));
                    if (reader.ReadByte() != 0)
                        this._names[i] = reader.ReadString();
                }
            }
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo Contract class which defines operations with state of variables within NormeNo
    /// </summary>
    [XmlRoot("QueryVariablesResponse", Namespace=Contract.Identifier)]
    [DataContractAttribute()]
    public class QueryVariablesResponse : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// Value list of NormeNo variables
        /// </summary>
        private System.Collections.Generic.List<string> __values;
        
        /// <summary>
        /// Value list of NormeNo variables Property
        /// </summary>
        [DataMember()]
        public System.Collections.Generic.List<string> _values
        {
            get
            {
                return __values;
            }
            set
            {
                __values = value;
            }
        }


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            QueryVariablesResponse typedTarget = target as QueryVariablesResponse;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            if (this._values != null)
            {
                typedTarget._values = new System.Collections.Generic.List<string>();
                foreach (string item in this._values)
                    typedTarget._values.Add(item);
            }
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            QueryVariablesResponse newCopy = new QueryVariablesResponse();
            if (this._values != null)
            {
                newCopy._values = new System.Collections.Generic.List<string>();
                foreach (string item in this._values)
                    newCopy._values.Add(item);
            }
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The layout matches QueryVariablesRequest: a list flag, an Int32 count, then a flag
            // and a string for each item.
            if (this._values == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this._values.Count);
                for (int i = 0; i < this._values.Count; ++i)
                    if (this._values[i] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        writer.Write(this._values[i]);
                    }
            }
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            if (reader.ReadByte() != 0)
            {
                int _values_count = reader.ReadInt32();
                this._values = new System.Collections.Generic.List<string>();
                for (int i = 0; i < _values_count; ++i)
                {
                    // Adds the placeholder that keeps entry i in step with the written order; null
                    // entries stay null.
                    this._values.Add(default(string));
                    if (reader.ReadByte() != 0)
                        this._values[i] = reader.ReadString();
                }
            }
            return this;
        }
    }
    #endregion
    
    #region State Messages
    /// <summary>
    /// NormeNo Contract class which communicates to the NormeNo system that a frame has been updated and processing can begin
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("UpdateFrameRequest", Namespace=Contract.Identifier)]
    public class UpdateFrameRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// No initializer is given, but as a value type it still starts at DateTime's default
        /// value.
        /// </summary>
        private System.DateTime _timeStamp;
        
        /// <summary>
        /// NormeNo contract class that defines the time stamp of the current frame Property
        /// </summary>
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            UpdateFrameRequest typedTarget = target as UpdateFrameRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            typedTarget.TimeStamp = this.TimeStamp;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            UpdateFrameRequest newCopy = new UpdateFrameRequest();
            newCopy.TimeStamp = this.TimeStamp;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // TimeStamp is the only field, so the payload is just the helper's DateTime encoding.
            BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }
    
    /// <summary>
    /// NormeNo Contract class which sets the current frame to NormeNo internal
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("SetFrameRequest", Namespace=Contract.Identifier)]
    public class SetFrameRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// NormeNo contract class that defines the type of pixel format we are using
        /// </summary>
        private System.Guid _format  = new System.Guid();
        
        /// <summary>
        /// NormeNo contract class that defines the size of the internal frame
        /// </summary>
        private System.Drawing.Size _size  = new System.Drawing.Size();
        
        /// <summary>
        /// The pixel buffer; its length is written on the wire ahead of the bytes.
        /// </summary>
        private System.Byte[] _pixels  = null;
        
        /// <summary>
        /// NormeNo contract class that defines the time stamp of the current frame
        /// </summary>
        private System.DateTime _timeStamp  = new System.DateTime();

        /// <summary>
        /// NormeNo contract class that defines the type of pixel format we are using Property
        /// </summary>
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
        /// NormeNo contract class that defines the size of the internal frame Property
        /// </summary>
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
        /// Property
        /// </summary>
        [DataMember()]
        public System.Byte[] pixels
        {
            get
            {
                return _pixels;
            }
            set
            {
                _pixels = value;
            }
        }

        /// <summary>
        /// NormeNo contract class that defines the time stamp of the current frame Property
        /// </summary>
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


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetFrameRequest typedTarget = target as SetFrameRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            typedTarget.Format = this.Format;
            typedTarget.Size = this.Size;
            // When pixels is null the target's pixels is not assigned and keeps its old value.
            if (this.pixels != null)
            {
                // A fresh buffer keeps the copy's pixels apart from the source's.
                typedTarget.pixels = new Byte[this.pixels.GetLength(0)];
                Buffer.BlockCopy(this.pixels, 0, typedTarget.pixels, 0, this.pixels.GetLength(0));
            }
            typedTarget.TimeStamp = this.TimeStamp;
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            SetFrameRequest newCopy = new SetFrameRequest();
            newCopy.Format = this.Format;
            newCopy.Size = this.Size;
            if (this.pixels != null)
            {
                newCopy.pixels = new Byte[this.pixels.GetLength(0)];
                Buffer.BlockCopy(this.pixels, 0, newCopy.pixels, 0, this.pixels.GetLength(0));
            }
            newCopy.TimeStamp = this.TimeStamp;
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // The layout is the same as QueryFrameResponse: Format string, Size XML, flagged
            // length and bytes, then TimeStamp.
            writer.Write(this.Format.ToString());
            BinarySerializationHelper.SerializeAsXml(writer, this.Size);
            if (this.pixels == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // The Int32 length comes before the raw bytes and is the only record of how many
                // to read back.
                writer.Write(this.pixels.Length);
                writer.Write(this.pixels);
            }
            BinarySerializationHelper.SerializeDateTime(this.TimeStamp, writer);
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            this.Format = new System.Guid(reader.ReadString());
            this.Size = ((System.Drawing.Size)(BinarySerializationHelper.DeserializeXml(reader, typeof(System.Drawing.Size))));
            // A zero flag leaves pixels unchanged on this instance.
            if (reader.ReadByte() != 0)
            {
                int pixels_length = reader.ReadInt32();
                // If the stream ends early, ReadBytes returns a shorter array than the written
                // length.
                this.pixels = reader.ReadBytes(pixels_length);
            }
            this.TimeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }
    }
    #endregion
    
    #region Command Message
    /// <summary>
    /// NormeNo contract class which sets a variable within NormeNo
    /// </summary>
    [XmlRoot("SetVariableRequest", Namespace=Contract.Identifier)]
    [DataContractAttribute()]
    public class SetVariableRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// The requested name and value to set in the interface
        /// </summary>
        private VariableInstance _variable  = new VariableInstance();
        
        /// <summary>
        /// The requested name and value to set in the interface Property
        /// </summary>
        [DataMember(IsRequired=true)]
        public VariableInstance Variable
        {
            get
            {
                return _variable;
            }
            set
            {
                _variable = value;
            }
        }


        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetVariableRequest typedTarget = target as SetVariableRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName); 
            // The variable is cloned, not shared, so changes to the copy do not reach the source;
            // a null Variable stays null.
            typedTarget.Variable = this.Variable == null ? null : (VariableInstance)this.Variable.Clone();
        }
        
        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            SetVariableRequest newCopy = new SetVariableRequest();
            newCopy.Variable = this.Variable == null ? null : (VariableInstance)this.Variable.Clone();
            return newCopy;
        }
        
        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // Even though the member is marked as required, a null is still written as a 0 flag
            // byte so that the stream stays readable.
            if (this.Variable == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // The variable is written as an XML block by the helper, and Deserialize reads it
                // back with the matching call.
                BinarySerializationHelper.SerializeAsXml(writer, this.Variable);
            }
        }
        
        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // A zero flag leaves Variable as it is; a new instance starts with an empty
            // VariableInstance, not null.
            if (reader.ReadByte() != 0)
                this.Variable = ((VariableInstance)(BinarySerializationHelper.DeserializeXml(reader, typeof(VariableInstance))));
            return this;
        }
    }

    /// <summary>
    /// Request carrying the name of the program file to load.
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("LoadProgramRequest", Namespace = Contract.Identifier)]
    public class LoadProgramRequest : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// Sent as a flagged, length-prefixed string; null goes out as a single 0 byte.
        /// </summary>
        private string _filename;

        /// <summary>
        /// Property
        /// </summary>
        [DataMember(IsRequired=true)]
        public string Filename
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }

        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            LoadProgramRequest typedTarget = target as LoadProgramRequest;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.Filename = this.Filename;
        }

        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            LoadProgramRequest newCopy = new LoadProgramRequest();
            newCopy.Filename = this.Filename;
            return newCopy;
        }

        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // A flag byte comes before the filename so that null can be told apart from an empty
            // name.
            if (this.Filename == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Filename);
            }
        }

        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // A zero flag leaves Filename unchanged.
            if (reader.ReadByte() != 0)
                this.Filename = reader.ReadString();
            return this;
        }
    }
    /// <summary>
    /// Reply to LoadProgramRequest; it carries only the Error string.
    /// </summary>
    [DataContractAttribute()]
    [XmlRoot("LoadProgramResponse", Namespace = Contract.Identifier)]
    public class LoadProgramResponse : System.ICloneable, IDssSerializable
    {
        /// <summary>
        /// Uses the same flagged-string encoding as the request, so a null Error survives a round
        /// trip as null.
        /// </summary>
        private string _error;

        /// <summary>
        /// Property
        /// </summary>
        [DataMember(IsRequired = true)]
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

        /// <param name="target">the target for the copy</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            LoadProgramResponse typedTarget = target as LoadProgramResponse;
            if (typedTarget == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.Error = this.Error;
        }

        /// <returns>a new instance of the object</returns>
        public virtual object Clone()
        {
            LoadProgramResponse newCopy = new LoadProgramResponse();
            newCopy.Error = this.Error;
            return newCopy;
        }

        /// <param name="writer">binary writer</param>
        public virtual void Serialize(BinaryWriter writer)
        {
            // A 0 flag byte stands for a null Error, and 1 means a length-prefixed string follows.
            if (this.Error == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Error);
            }
        }

        /// <param name="reader">binary reader</param>
        /// <returns>deserialized object</returns>
        public virtual object Deserialize(BinaryReader reader)
        {
            // A zero flag leaves Error unchanged on this instance.
            if (reader.ReadByte() != 0)
                this.Error = reader.ReadString();
            return this;
        }
    }
    #endregion

}
