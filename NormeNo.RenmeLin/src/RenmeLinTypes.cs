using System.Xml.Serialization;
using Microsoft.Dss.Core.Attributes;

namespace NormeNo.RenmeLin
{
    /// <summary>
    /// RenmeLin Contract
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
        /// <summary>
        /// The same string as the proxy's Contract.Identifier and RenmeLinState's XmlRoot namespace.
        /// </summary>
        public const string Identifier = "http://schemas.tempuri.org/2007/07/renmelin.html";
    }

    /// <summary>
    /// RenmeLin State
    /// </summary>
    [DataContract()]
    [XmlRoot("RenmeLinState", Namespace = Contract.Identifier)]
    public class RenmeLinState
    {
    }
}
