using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Dss.Core.Attributes;

namespace NormeNo
{
    /// <summary>
    /// NormeNo Contract
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
        public const string Identifier = "http://www.normeno.com/2007/05/interface.html";
    }

    /// <summary>
    /// The state of the NormeNo interface: size and time of the last frame, the captured variables and the current program.
    /// </summary>
    [DataContract]
    [XmlRoot("InterfaceState", Namespace = Contract.Identifier)]
    public class InterfaceState
    {
        System.Drawing.Size _size;
        List<VariableInstance> _variables;
        string _xmlString;
        DateTime _timeStamp;

        [DataMember]
        public System.Drawing.Size Size { get { return _size; } set { _size = value; } }

        [DataMember]
        public List<VariableInstance> Variables { get { return _variables; } set { _variables = value; } }

        [DataMember]
        public string XmlString { get { return _xmlString; } set { _xmlString = value; } }

        [DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    }

    /// <summary>
    /// A named variable of the analysis program.
    /// </summary>
    [DataContract]
    [XmlRoot("VariableInstance", Namespace = Contract.Identifier)]
    public class VariableInstance
    {
        string _name;
        string _value;

        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }

        [DataMember]
        public string Value { get { return _value; } set { _value = value; } }
    }

    /// <summary>
    /// Asks for the last captured frame.
    /// </summary>
    [DataContract]
    [XmlRoot("QueryFrameRequest", Namespace = Contract.Identifier)]
    public class QueryFrameRequest
    {
        Guid _format;
        System.Drawing.Size _size;

        [DataMember]
        public Guid Format { get { return _format; } set { _format = value; } }

        [DataMember]
        public System.Drawing.Size Size { get { return _size; } set { _size = value; } }
    }

    /// <summary>
    /// The last captured frame.
    /// </summary>
    [DataContract]
    [XmlRoot("QueryFrameResponse", Namespace = Contract.Identifier)]
    public class QueryFrameResponse
    {
        Guid _format;
        System.Drawing.Size _size;
        byte[] _frame;
        DateTime _timeStamp;

        [DataMember]
        public Guid Format { get { return _format; } set { _format = value; } }

        [DataMember]
        public System.Drawing.Size Size { get { return _size; } set { _size = value; } }

        [DataMember]
        public byte[] Frame { get { return _frame; } set { _frame = value; } }

        [DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    }

    /// <summary>
    /// Asks for one variable.
    /// </summary>
    [DataContract]
    [XmlRoot("QueryVariableRequest", Namespace = Contract.Identifier)]
    public class QueryVariableRequest
    {
        string _name;

        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }
    }

    /// <summary>
    /// One variable; Value is null for an unknown name.
    /// </summary>
    [DataContract]
    [XmlRoot("QueryVariableResponse", Namespace = Contract.Identifier)]
    public class QueryVariableResponse
    {
        string _name;
        string _value;

        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }

        [DataMember]
        public string Value { get { return _value; } set { _value = value; } }
    }

    /// <summary>
    /// Asks for several variables.
    /// </summary>
    [DataContract]
    [XmlRoot("QueryVariablesRequest", Namespace = Contract.Identifier)]
    public class QueryVariablesRequest
    {
        List<string> __names;

        [DataMember]
        public List<string> _names { get { return __names; } set { __names = value; } }
    }

    /// <summary>
    /// One value for each name asked, in order; null for an unknown name.
    /// </summary>
    [DataContract]
    [XmlRoot("QueryVariablesResponse", Namespace = Contract.Identifier)]
    public class QueryVariablesResponse
    {
        List<string> __values;

        [DataMember]
        public List<string> _values { get { return __values; } set { __values = value; } }
    }

    /// <summary>
    /// Tells subscribers that a frame has been processed.
    /// </summary>
    [DataContract]
    [XmlRoot("UpdateFrameRequest", Namespace = Contract.Identifier)]
    public class UpdateFrameRequest
    {
        DateTime _timeStamp;

        [DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    }

    /// <summary>
    /// A frame for the analysis program.
    /// </summary>
    [DataContract]
    [XmlRoot("SetFrameRequest", Namespace = Contract.Identifier)]
    public class SetFrameRequest
    {
        Guid _format;
        System.Drawing.Size _size;
        byte[] _pixels;
        DateTime _timeStamp;

        [DataMember]
        public Guid Format { get { return _format; } set { _format = value; } }

        [DataMember]
        public System.Drawing.Size Size { get { return _size; } set { _size = value; } }

        [DataMember]
        public byte[] pixels { get { return _pixels; } set { _pixels = value; } }

        [DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    }

    /// <summary>
    /// A frame as the analysis program returns it.
    /// </summary>
    [DataContract]
    [XmlRoot("SetFrameResponse", Namespace = Contract.Identifier)]
    public class SetFrameResponse
    {
        Guid _format;
        System.Drawing.Size _size;
        byte[] _frame;
        DateTime _timeStamp;

        [DataMember]
        public Guid Format { get { return _format; } set { _format = value; } }

        [DataMember]
        public System.Drawing.Size Size { get { return _size; } set { _size = value; } }

        [DataMember]
        public byte[] Frame { get { return _frame; } set { _frame = value; } }

        [DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    }

    /// <summary>
    /// Changes a variable of the analysis program.
    /// </summary>
    [DataContract]
    [XmlRoot("SetVariableRequest", Namespace = Contract.Identifier)]
    public class SetVariableRequest
    {
        VariableInstance _variable;

        [DataMember]
        public VariableInstance Variable { get { return _variable; } set { _variable = value; } }
    }

    /// <summary>
    /// Loads a program file into the analysis program.
    /// </summary>
    [DataContract]
    [XmlRoot("LoadProgramRequest", Namespace = Contract.Identifier)]
    public class LoadProgramRequest
    {
        string _filename;

        [DataMember]
        public string Filename { get { return _filename; } set { _filename = value; } }
    }

    /// <summary>
    /// The analysis program's error text, empty on success.
    /// </summary>
    [DataContract]
    [XmlRoot("LoadProgramResponse", Namespace = Contract.Identifier)]
    public class LoadProgramResponse
    {
        string _error;

        [DataMember]
        public string Error { get { return _error; } set { _error = value; } }
    }

    /// <summary>
    /// Runs a program text in the analysis program.
    /// </summary>
    [DataContract]
    [XmlRoot("ExecuteProgramRequest", Namespace = Contract.Identifier)]
    public class ExecuteProgramRequest
    {
        string _source;

        [DataMember]
        public string Source { get { return _source; } set { _source = value; } }
    }

    /// <summary>
    /// The analysis program's error text, empty on success.
    /// </summary>
    [DataContract]
    [XmlRoot("ExecuteProgramResponse", Namespace = Contract.Identifier)]
    public class ExecuteProgramResponse
    {
        string _error;

        [DataMember]
        public string Error { get { return _error; } set { _error = value; } }
    }

    /// <summary>
    /// Whether processed frames keep the image for QueryFrame and copy the variables into the state.
    /// </summary>
    [DataContract]
    [XmlRoot("SetCaptureRequest", Namespace = Contract.Identifier)]
    public class SetCaptureRequest
    {
        bool _captureVariable;
        bool _captureImage;

        [DataMember]
        public bool captureVariable { get { return _captureVariable; } set { _captureVariable = value; } }

        [DataMember]
        public bool captureImage { get { return _captureImage; } set { _captureImage = value; } }
    }

    /// <summary>
    /// The capture settings.
    /// </summary>
    [DataContract]
    [XmlRoot("SetCaptureResponse", Namespace = Contract.Identifier)]
    public class SetCaptureResponse
    {
        bool _captureVariable;
        bool _captureImage;

        [DataMember]
        public bool captureVariable { get { return _captureVariable; } set { _captureVariable = value; } }

        [DataMember]
        public bool captureImage { get { return _captureImage; } set { _captureImage = value; } }
    }
}
