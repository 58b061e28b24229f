namespace NormeNo.Proxy
{
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Ccr.Core;


    using submgr = Microsoft.Dss.Services.SubscriptionManager;
    using W3C.Soap;

    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Microsoft.Dss.Core.Attributes;

    #region Methods

    /// <summary>
    /// SetFrame
    /// </summary>
    [DisplayName("SetFrame")]
    [Description("Changes a NormeNo Variable.")]
    [XmlType(IncludeInSchema = false)]
    public class SetFrame : Update<SetFrameRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// SetFrame Constructor.
        /// </summary>
        public SetFrame()
            : base()
        {
        }

        /// <summary>
        ///  SetFrame Constructor.
        /// </summary>
        public SetFrame(SetFrameRequest body)
            : base(body) { }

        /// <summary>
        /// SetFrame Constructor.
        /// </summary>
        public SetFrame(SetFrameRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// SetVariable
    /// </summary>
    [DisplayName("SetVariable")]
    [Description("Changes a NormeNo Variable.")]
    [XmlType(IncludeInSchema = false)]
    public class SetVariable : Update<SetVariableRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// SetVariable Constructor.
        /// </summary>
        public SetVariable()
            : base()
        {
        }

        /// <summary>
        ///  SetVariable Constructor.
        /// </summary>
        public SetVariable(SetVariableRequest body)
            : base(body) { }

        /// <summary>
        /// SetVariable Constructor.
        /// </summary>
        public SetVariable(SetVariableRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// LoadProgram
    /// </summary>
    [DisplayName("LoadProgram")]
    [Description("Loads a program into NormeNo specified by the filename.")]
    [XmlType(IncludeInSchema = false)]
    public class LoadProgram : Query<LoadProgramRequest, PortSet<LoadProgramResponse, Fault>>
    {

        /// <summary>
        /// LoadProgram Constructor.
        /// </summary>
        public LoadProgram()
            : base()
        {
        }

        /// <summary>
        /// LoadProgram Constructor.
        /// </summary>
        public LoadProgram(LoadProgramRequest body)
            : base(body)
        {
        }

        /// <summary>
        /// LoadProgram Constructor.
        /// </summary>
        public LoadProgram(LoadProgramRequest body, PortSet<LoadProgramResponse, Fault> responsePort)
            : base(body, responsePort)
        {
        }


    }

    /// <summary>
    /// ExecuteProgram
    /// </summary>
    [DisplayName("ExecuteProgram")]
    [Description("Executes a provided program in NormeNo.")]
    [XmlType(IncludeInSchema = false)]
    public class ExecuteProgram : Query<ExecuteProgramRequest, PortSet<ExecuteProgramResponse, Fault>>
    {

        /// <summary>
        /// ExecuteProgram Constructor.
        /// </summary>
        public ExecuteProgram()
            : base()
        {
        }

        /// <summary>
        /// ExecuteProgram Constructor.
        /// </summary>
        public ExecuteProgram(ExecuteProgramRequest body)
            : base(body)
        {
        }

        /// <summary>
        /// ExecuteProgram Constructor.
        /// </summary>
        public ExecuteProgram(ExecuteProgramRequest body, PortSet<ExecuteProgramResponse, Fault> responsePort)
            : base(body, responsePort)
        {
        }


    }
    /// <summary>
    /// SetCapture
    /// </summary>
    [DisplayName("SetCapture")]
    [Description("Sets if the interface needs to capture images and/or variables.")]
    [XmlType(IncludeInSchema = false)]
    public class SetCapture : Update<SetCaptureRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// SetCapture Constructor.
        /// </summary>
        public SetCapture()
            : base()
        {
        }

        /// <summary>
        ///  SetCapture Constructor.
        /// </summary>
        public SetCapture(SetCaptureRequest body)
            : base(body) { }

        /// <summary>
        /// SetCapture Constructor.
        /// </summary>
        public SetCapture(SetCaptureRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
