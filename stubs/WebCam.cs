// Stand-in for the webcam contract (namespace Microsoft.Robotics.Services.WebCam), written from
// the RenmeLin service, which serves it: the state, the frame query and update operations, and
// the operations port carrying what that service handles.
using System;
using System.Drawing;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Robotics.PhysicalModel;
using W3C.Soap;

namespace Microsoft.Robotics.Services.WebCam
{
    [DataContract]
    public class WebCamState
    {
        DateTime _lastFrameUpdate;
        Bitmap _image;

        [DataMember]
        public DateTime LastFrameUpdate { get { return _lastFrameUpdate; } set { _lastFrameUpdate = value; } }

        /// <summary>
        /// The last frame; not part of the XML.
        /// </summary>
        [XmlIgnore]
        public Bitmap Image { get { return _image; } set { _image = value; } }
    }

    /// <summary>
    /// Format: an image format's Guid, or Guid.Empty for raw 24bpp pixels. Size: the size asked
    /// for (0 for the whole frame).
    /// </summary>
    [DataContract]
    public class QueryFrameRequest
    {
        Guid _format;
        Vector2 _size;

        [DataMember]
        public Guid Format { get { return _format; } set { _format = value; } }

        [DataMember]
        public Vector2 Size { get { return _size; } set { _size = value; } }
    }

    [DataContract]
    public class QueryFrameResponse
    {
        Guid _format;
        Size _size;
        byte[] _frame;
        DateTime _timeStamp;

        [DataMember]
        public Guid Format { get { return _format; } set { _format = value; } }

        [DataMember]
        public Size Size { get { return _size; } set { _size = value; } }

        [DataMember]
        public byte[] Frame { get { return _frame; } set { _frame = value; } }

        [DataMember]
        public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
    }

    [DataContract]
    public class UpdateFrameRequest
    {
    }

    public class QueryFrame : Query<QueryFrameRequest, PortSet<QueryFrameResponse, Fault>>
    {
        public QueryFrame() { }
        public QueryFrame(QueryFrameRequest body) : base(body) { }
    }

    public class UpdateFrame : Update<UpdateFrameRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateFrame() { }
        public UpdateFrame(UpdateFrameRequest body) : base(body) { }
    }

    public class WebCamOperations : PortSet<DsspDefaultDrop, HttpGet, QueryFrame, UpdateFrame, Microsoft.Robotics.Simulation.Engine.Replace>
    {
    }
}
