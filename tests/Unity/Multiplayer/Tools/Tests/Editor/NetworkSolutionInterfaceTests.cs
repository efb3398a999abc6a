using NUnit.Framework;

namespace Unity.Multiplayer.Tools.Tests.Editor
{
    class NetworkSolutionInterfaceTests
    {
        [Test]
        public void GivenWhenSetInterfaceCalledWithNullNetworkObjectProvider_NetworkObjectProviderAccessed_ReturnsValidInstance()
        {
            // Passing a null provider must not leave the interface unusable; the test expects a default
            // provider to take its place.
            NetworkSolutionInterface.SetInterface(new NetworkSolutionInterfaceParameters { NetworkObjectProvider = null });

            var provider = NetworkSolutionInterface.NetworkObjectProvider;

            Assert.IsTrue(provider is not null);

            // A lookup must work on the default without any spawned objects present, and find nothing.
            Assert.DoesNotThrow(() => { provider.GetNetworkObject(0); });

            Assert.IsNull(provider.GetNetworkObject(0));
        }
    }
}
