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

            var objs = NetworkSolutionInterface.NetworkObjectProvider;

            Assert.IsTrue(objs is not null);

            // A lookup must work on the default without any spawned objects present, and find nothing.
            Assert.DoesNotThrow(() => { objs.GetNetworkObject(0); });

            Assert.IsNull(objs.GetNetworkObject(0));
        }
    }
}
