// Stand-in for Unity Netcode for GameObjects: the network behaviours as plain components, a NetworkManager
// whose host and client start without opening any network, and a serializer whose writer really puts
// values into bytes and whose reader takes them out again in the same order.
using System.IO;
using Unity.Collections;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual void OnNetworkSpawn()
        {
        }
    }

    public class NetworkManager
    {
        /// <summary>
        /// Always an instance here, unlike Netcode for GameObjects, where Singleton stays null
        /// until a NetworkManager component in the scene has been set up.
        /// </summary>
        public static NetworkManager Singleton { get; } = new NetworkManager();

        public bool StartHost()
        {
            return true;
        }

        public bool StartClient()
        {
            return true;
        }
    }

    public interface INetworkSerializable
    {
        void NetworkSerialize<T>(BufferSerializer<T> serializer) where T : IReaderWriter;
    }

    public interface IReaderWriter
    {
        void SerializeValue(ref int value);
        void SerializeValue(ref bool value);
        void SerializeValue(ref FixedString128Bytes value);
    }

    public struct BufferSerializer<TReaderWriter> where TReaderWriter : IReaderWriter
    {
        private readonly TReaderWriter implementation;

        public BufferSerializer(TReaderWriter implementation)
        {
            this.implementation = implementation;
        }

        public void SerializeValue(ref int value)
        {
            implementation.SerializeValue(ref value);
        }

        public void SerializeValue(ref bool value)
        {
            implementation.SerializeValue(ref value);
        }

        public void SerializeValue(ref FixedString128Bytes value)
        {
            implementation.SerializeValue(ref value);
        }
    }

    public class BufferSerializerWriter : IReaderWriter
    {
        private readonly MemoryStream stream = new MemoryStream();
        private readonly BinaryWriter writer;

        public BufferSerializerWriter()
        {
            writer = new BinaryWriter(stream);
        }

        public byte[] ToArray()
        {
            return stream.ToArray();
        }

        public void SerializeValue(ref int value)
        {
            writer.Write(value);
        }

        public void SerializeValue(ref bool value)
        {
            writer.Write(value);
        }

        public void SerializeValue(ref FixedString128Bytes value)
        {
            writer.Write(value.ToString());
        }
    }

    public class BufferSerializerReader : IReaderWriter
    {
        private readonly BinaryReader reader;

        public BufferSerializerReader(byte[] bytes)
        {
            reader = new BinaryReader(new MemoryStream(bytes));
        }

        public void SerializeValue(ref int value)
        {
            value = reader.ReadInt32();
        }

        public void SerializeValue(ref bool value)
        {
            value = reader.ReadBoolean();
        }

        public void SerializeValue(ref FixedString128Bytes value)
        {
            value = new FixedString128Bytes(reader.ReadString());
        }
    }
}

namespace Unity.Netcode.Components
{
    public class NetworkAnimator : NetworkBehaviour
    {
        protected virtual bool OnIsServerAuthoritative()
        {
            return true;
        }
    }
}
