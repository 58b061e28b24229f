using Microsoft.Dss.Core.Attributes;

namespace NormeNo.GetVariableExample
{
    /// <summary>
    /// GetVariableExample State
    /// </summary>
    [DataContract()]
    public class GetVariableExampleState
    {
    }
}

namespace NormeNo.GetVariableExample.Proxy
{
    /// <summary>
    /// GetVariableExample State, proxy side
    /// </summary>
    [DataContract()]
    public class GetVariableExampleState
    {
    }
}
