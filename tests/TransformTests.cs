/*
 * Tests that the generated transforms carry interface state between its proxy and service forms in
 * both directions, keeping size, XML text and the variable list with its order and null entries. A
 * second test creates a node and then looks up registered transforms for two more state types
 * through TransformBase. Each lookup should return a delegate that turns a state into the matching
 * type on the other side.
 */
using System.Collections.Generic;
using Microsoft.Dss.Core.Transforms;
using Xunit;
using ServiceState = NormeNo.InterfaceState;
using ProxyState = NormeNo.Proxy.InterfaceState;
using ProxyVariable = NormeNo.Proxy.VariableInstance;

namespace Tests
{
    public class TransformTests
    {
        [Fact]
        public void InterfaceStateCrossesToTheServiceAndBackWithItsVariables()
        {
            ProxyState state = new ProxyState();
            state.Size = new System.Drawing.Size(320, 240);
            state.XmlString = "<program/>";
            state.Variables = new List<ProxyVariable>();
            ProxyVariable left = new ProxyVariable();
            left.Name = "LEFT_MOTOR";
            left.Value = "255";
            ProxyVariable right = new ProxyVariable();
            // The right variable gets no Value, so the round trip must keep a null value as null.
            right.Name = "RIGHT_MOTOR";
            state.Variables.Add(left);
            // A null placed between two real entries checks that the conversion keeps null slots
            // in their original positions.
            state.Variables.Add(null);
            state.Variables.Add(right);

            ServiceState service = (ServiceState)Dss.Transforms.TransformNormeNo.Transforms.Transform_NormeNo_Proxy_InterfaceState_TO_NormeNo_InterfaceState(state);
            ProxyState back = (ProxyState)Dss.Transforms.TransformNormeNo.Transforms.Transform_NormeNo_InterfaceState_TO_NormeNo_Proxy_InterfaceState(service);

            Assert.Equal(3, service.Variables.Count);
            Assert.Null(service.Variables[1]);
            Assert.Equal(new System.Drawing.Size(320, 240), back.Size);
            Assert.Equal("<program/>", back.XmlString);
            Assert.Equal("LEFT_MOTOR", back.Variables[0].Name);
            Assert.Equal("255", back.Variables[0].Value);
            Assert.Null(back.Variables[1]);
            Assert.Equal("RIGHT_MOTOR", back.Variables[2].Name);
            Assert.Null(back.Variables[2].Value);
            // Equal fields are not enough here: the round trip must build a new variable object
            // instead of handing back the original reference.
            Assert.NotSame(left, back.Variables[0]);
        }

        [Fact]
        public void StateTransformsAreRegisteredWhenTheNodeLoadsTheirAssemblies()
        {
            // The transform lookups below come only after this call.
            Nodes.Create();

            // GetTransform is keyed by the source type. The proxy object it produces is fed into
            // the reverse lookup on the next line, so both directions are checked in a chain.
            object renmeLinProxy = TransformBase.GetTransform(typeof(NormeNo.RenmeLin.RenmeLinState))(new NormeNo.RenmeLin.RenmeLinState());
            object renmeLinService = TransformBase.GetTransform(typeof(NormeNo.RenmeLin.Proxy.RenmeLinState))(renmeLinProxy);
            object exampleProxy = TransformBase.GetTransform(typeof(NormeNo.GetVariableExample.GetVariableExampleState))(new NormeNo.GetVariableExample.GetVariableExampleState());
            object exampleService = TransformBase.GetTransform(typeof(NormeNo.GetVariableExample.Proxy.GetVariableExampleState))(exampleProxy);

            Assert.IsType<NormeNo.RenmeLin.Proxy.RenmeLinState>(renmeLinProxy);
            Assert.IsType<NormeNo.RenmeLin.RenmeLinState>(renmeLinService);
            Assert.IsType<NormeNo.GetVariableExample.Proxy.GetVariableExampleState>(exampleProxy);
            Assert.IsType<NormeNo.GetVariableExample.GetVariableExampleState>(exampleService);
        }
    }
}
