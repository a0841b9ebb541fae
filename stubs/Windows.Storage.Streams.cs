// Stand-in for the Windows Runtime's IBuffer, DataReader, TypedEventHandler and the AsBuffer
// extension, which neither are served for .NET Framework 4.8 nor run under Mono: only the
// members the project calls.
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
    }

    internal class ByteArrayBuffer : IBuffer
    {
        internal readonly byte[] m_abyData;

        internal ByteArrayBuffer(byte[] abyData)
        {
            m_abyData = abyData;
        }
    }

    public class DataReader
    {
        private readonly byte[] m_abyData;
        private int m_iPosition;

        private DataReader(byte[] abyData)
        {
            m_abyData = abyData;
        }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            return new DataReader(((ByteArrayBuffer)buffer).m_abyData);
        }

        public uint UnconsumedBufferLength
        {
            get { return (uint)(m_abyData.Length - m_iPosition); }
        }

        public byte ReadByte()
        {
            return m_abyData[m_iPosition++];
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static IBuffer AsBuffer(this byte[] source)
        {
            return new ByteArrayBuffer(source);
        }
    }
}
