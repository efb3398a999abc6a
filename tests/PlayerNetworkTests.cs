/*
 * Round-trips MyCustomData: its NetworkSerialize writes the fields to bytes through the writer,
 * and the same method on a new struct reads them back through the reader, so they return in the
 * order they went out.
 */
using NUnit.Framework;
using Unity.Collections;
using Unity.Netcode;

class PlayerNetworkTests
{
    [Test]
    public void CustomDataWrittenAndReadBackKeepsItsValues()
    {
        // The message must fit in 125 bytes of UTF-8, or FixedString128Bytes throws.
        PlayerNetwork.MyCustomData sent = new PlayerNetwork.MyCustomData { _int = 56, _bool = true, message = new FixedString128Bytes("hello there") };
        BufferSerializerWriter writer = new BufferSerializerWriter();
        sent.NetworkSerialize(new BufferSerializer<BufferSerializerWriter>(writer));

        PlayerNetwork.MyCustomData received = new PlayerNetwork.MyCustomData();
        received.NetworkSerialize(new BufferSerializer<BufferSerializerReader>(new BufferSerializerReader(writer.ToArray())));

        Assert.AreEqual(56, received._int);
        Assert.IsTrue(received._bool);
        Assert.AreEqual("hello there", received.message.ToString());
    }
}
