// Stand-in for the NSP32 sensor maker's driver, which no registry serves, written from its
// callers: it frames commands and parses return packets. A packet, both ways: 0x03 0xBB, command
// code, user id, payload length (2 bytes, little-endian), payload, and a checksum byte that makes
// all of the packet's bytes sum to 0 mod 256.
using System;
using System.Collections.Generic;

public class NanoLambdaNSP32
{
    public const byte CmdGetWavelength = 0x10;
    private const byte Prefix0 = 0x03;
    private const byte Prefix1 = 0xBB;
    private const int HeaderLength = 6;

    public delegate void OnReturnPacketReceivedDelegate(byte cmdCode, byte userId, byte[] payload);
    public delegate void SendDataDelegate(byte[] abyData);

    private readonly SendDataDelegate m_dlgtSendData;
    private readonly OnReturnPacketReceivedDelegate m_dlgtPacketRcvd;
    private readonly List<byte> m_lstbyPacket = new List<byte>();

    public NanoLambdaNSP32(SendDataDelegate dlgtSendData, OnReturnPacketReceivedDelegate dlgtPacketRcvd)
    {
        m_dlgtSendData = dlgtSendData;
        m_dlgtPacketRcvd = dlgtPacketRcvd;
    }

    public void GetWavelength(byte userId)
    {
        m_dlgtSendData(MakePacket(CmdGetWavelength, userId, new byte[0]));
    }

    public void OnReturnByteReceived(byte by)
    {
        m_lstbyPacket.Add(by);
        if (m_lstbyPacket[0] != Prefix0 || (m_lstbyPacket.Count > 1 && m_lstbyPacket[1] != Prefix1))
        {
            // Bytes before a packet's prefix are skipped; this one may begin the next packet.
            m_lstbyPacket.Clear();
            if (by == Prefix0)
            {
                m_lstbyPacket.Add(by);
            }
            return;
        }
        if (m_lstbyPacket.Count < HeaderLength || m_lstbyPacket.Count < HeaderLength + PayloadLength(m_lstbyPacket) + 1)
        {
            return;
        }
        byte[] abyPacket = m_lstbyPacket.ToArray();
        m_lstbyPacket.Clear();
        if (Checksum(abyPacket, abyPacket.Length) == 0)
        {
            byte[] abyPayload = new byte[PayloadLength(abyPacket)];
            Array.Copy(abyPacket, HeaderLength, abyPayload, 0, abyPayload.Length);
            m_dlgtPacketRcvd(abyPacket[2], abyPacket[3], abyPayload);
        }
    }

    internal static byte[] MakePacket(byte cmdCode, byte userId, byte[] abyPayload)
    {
        byte[] abyPacket = new byte[HeaderLength + abyPayload.Length + 1];
        abyPacket[0] = Prefix0;
        abyPacket[1] = Prefix1;
        abyPacket[2] = cmdCode;
        abyPacket[3] = userId;
        abyPacket[4] = (byte)abyPayload.Length;
        abyPacket[5] = (byte)(abyPayload.Length >> 8);
        abyPayload.CopyTo(abyPacket, HeaderLength);
        abyPacket[abyPacket.Length - 1] = (byte)(-Checksum(abyPacket, abyPacket.Length - 1));
        return abyPacket;
    }

    private static int PayloadLength(IList<byte> lstbyPacket)
    {
        return lstbyPacket[4] | (lstbyPacket[5] << 8);
    }

    private static byte Checksum(byte[] abyPacket, int iCount)
    {
        int iSum = 0;
        for (int i = 0; i < iCount; i++)
        {
            iSum += abyPacket[i];
        }
        return (byte)iSum;
    }
}
