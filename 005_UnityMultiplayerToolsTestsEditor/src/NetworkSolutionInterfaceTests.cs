using NUnit.Framework;
using Unity.Multiplayer.Tools.NetworkSolutionInterface;

namespace Unity.Multiplayer.Tools.Tests.Editor
{
    class NetworkSolutionInterfaceTests
    {
        [Test]
        public void GivenWhenSetInterfaceCalledWithNullNetworkObjectProvider_NetworkObjectProviderAccessed_ReturnsValidInstance()
        {
            // Passing null must not leave the interface unusable; the test expects a default
            // provider to take its place.
            Unity.Multiplayer.Tools.NetworkSolutionInterface.NetworkSolutionInterface.SetInterface(null);

            var intf = Unity.Multiplayer.Tools.NetworkSolutionInterface.NetworkSolutionInterface.Instance;

            Assert.IsTrue(intf is not null);

            var objs = intf.NetworkObjectProvider;

            // Both listing calls must work on the default without any spawned objects present.
            Assert.DoesNotThrow(() => { objs.GetAllSpawnedNetworkObjects(); });

            Assert.DoesNotThrow(() => { objs.GetSelectedSpawnedNetworkObjects(); });
        }
    }
}
