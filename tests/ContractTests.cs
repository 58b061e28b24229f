/*
 * Checks the generated Contract classes of the current NormeNo proxy, the RenmeLin proxy and an
 * older NormeNo proxy assembly reached through the extern alias Older. CreateService posts to a
 * node's constructor port, and ServiceModel returns the contract summaries. Each test builds its
 * own node with the program's assemblies loaded. The older contract is expected to be refused with
 * a fault that names it.
 */
extern alias Older;

using System.Collections.Generic;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.ContractModel;
using Xunit;
using OlderContract = Older::NormeNo.Proxy.Contract;

namespace Tests
{
    public class ContractTests
    {
        [Fact]
        public void CreateServiceStartsTheServiceOfTheContractThroughTheConstructor()
        {
            DssNode node = Nodes.Create();

            // Wait.For fails the test if the constructor answers with a Fault, so reaching the
            // asserts means the service was created.
            CreateResponse created = Wait.For(NormeNo.Proxy.Contract.CreateService(node.ConstructorPort));

            Assert.Equal("/normeno", created.Service);
            Assert.Equal(NormeNo.Proxy.Contract.Identifier, node.Find(created.Service).ServiceInfo.Contract);
        }

        [Fact]
        public void CreateServiceOfAContractNoServiceHasAnswersAFault()
        {
            DssNode node = Nodes.Create();

            Assert.Contains(OlderContract.Identifier, Wait.ForFault(OlderContract.CreateService(node.ConstructorPort)).Reason);
        }

        [Fact]
        public void ServiceModelListsTheContractsOfTheAssemblyOrReadsTheEmbeddedModel()
        {
            List<ServiceSummary> proxy = NormeNo.Proxy.Contract.ServiceModel();
            List<ServiceSummary> renmeLin = NormeNo.RenmeLin.Proxy.Contract.ServiceModel();
            List<ServiceSummary> older = OlderContract.ServiceModel();

            Assert.Equal(NormeNo.Proxy.Contract.Identifier, Assert.Single(proxy).Contract);
            Assert.Equal(NormeNo.RenmeLin.Proxy.Contract.Identifier, Assert.Single(renmeLin).Contract);
            Assert.Equal(OlderContract.Identifier, Assert.Single(older).Contract);
        }
    }
}
