/*
 * Holds one shared provider that resolves a network object id to a Unity object, falling back to a
 * provider that finds nothing. SetInterface must run before NetworkObjectProvider is read, or the
 * property returns null.
 */
using System;

namespace Unity.Multiplayer.Tools
{
    internal static partial class NetworkSolutionInterface
    {
        static INetworkObjectProvider m_NetworkObjectProvider;

        public static void SetInterface(NetworkSolutionInterfaceParameters parameters)
        {
            // A null provider in the parameters is replaced, so after any SetInterface call
            // lookups never go through a null provider.
            m_NetworkObjectProvider = parameters.NetworkObjectProvider ?? new NullNetworkObjectProvider();
        }

        internal static INetworkObjectProvider NetworkObjectProvider => m_NetworkObjectProvider;
    }

    internal class NullNetworkObjectProvider: INetworkObjectProvider
    {
        UnityEngine.Object INetworkObjectProvider.GetNetworkObject(ulong networkObjectId)
        {
            // Every id resolves to null, so callers must handle a missing object.
            return null;
        }
    }

    internal interface INetworkObjectProvider
    {
        UnityEngine.Object GetNetworkObject(UInt64 networkObjectId);
    }

    /// <summary>
    /// Struct used to allow expansion of parameters without requiring a compatibly break
    /// </summary>
    internal struct NetworkSolutionInterfaceParameters
    {
        /// <summary>
        /// If left null, SetInterface installs NullNetworkObjectProvider instead.
        /// </summary>
        public INetworkObjectProvider NetworkObjectProvider;
    }
}
