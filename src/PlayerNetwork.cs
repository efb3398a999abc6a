/*
 * Player network behaviour that does nothing on spawn and declares a struct Netcode can serialize.
 */
using Unity.Netcode;
using UnityEngine;
using Unity.Collections;

public class PlayerNetwork : NetworkBehaviour
{
    public override void OnNetworkSpawn()
    {
    }

    public struct MyCustomData : INetworkSerializable
    {
        public int _int;
        public bool _bool;
        public FixedString128Bytes message;

        /// <summary>
        /// One method both reads and writes, so the three fields must keep this order; the message
        /// is a fixed-size 128-byte string.
        /// </summary>
        public void NetworkSerialize<T>(BufferSerializer<T> serializer) where T : IReaderWriter
        {
            serializer.SerializeValue(ref _int);
            serializer.SerializeValue(ref _bool);
            serializer.SerializeValue(ref message);
        }
    }
}
