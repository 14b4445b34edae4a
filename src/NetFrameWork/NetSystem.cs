using System;
using System.Net;
using System.Net.Sockets;
using NetFrameWork;

/// <summary>
/// The game's connection to its server, over NetConnect and the NetPacketMessage framers.
/// Handshake: after the connect the server sends STPkgSysInfo as raw bytes (no length prefix,
/// no cipher); the client installs its key and answers with its own 4-byte decoder key, raw as
/// well; from then on every packet is "[u16 LE length][payload]" with the payload coded both
/// ways, and CryptOK is reported.
/// </summary>
public class NetSystem
{
    public const int c_iBufferSize = 256 * 1024;
    public const int c_iMaxPacketSize = 65535;

    private static NetSystem s_Instance;
    public static NetSystem Instance
    {
        get { return s_Instance; }
        set { s_Instance = value; }
    }

    /// <summary>
    /// The client's answer to STPkgSysInfo: its 4-byte decoder key.
    /// </summary>
    protected class PublicKeyPacket : PacketBase
    {
        public byte[] key = new byte[4];
        public override void Serializer(ISerializer ser)
        {
            ser.Serialize(key, 0, key.Length);
        }
    }

    protected NetConnect m_Connect = null;
    protected OnReceiveDatas m_OnReceiveFirstPacket = null;
    protected bool m_bUsed = false;

    /// <summary>
    /// Raw bytes received before the handshake is done (filled on the socket thread).
    /// </summary>
    protected byte[] m_FirstBuffer = new byte[1024];
    protected int m_iFirstSize = 0;
    protected bool m_bSysInfoRead = false;
    protected object m_FirstLocker = new object();

    public void Init()
    {
        m_Connect = new NetConnect();
        m_OnReceiveFirstPacket = ReceiveFirstPacket;
        CreatePacketMessage();
        CoreGlobal.RegisterUpdate(Update, NetGlobal1.NET_NAME);
    }

    public void SetReceiveData(ReceiveDataEvent func)
    {
        m_Connect.SetReceiveData(func);
    }

    public void SetNetStateEvent(NetStateEvent func)
    {
        m_Connect.SetNetStateEvent(func);
    }

    /// <summary>
    /// New send and receive framers, without coders; they become NetPacketMessage.Send/Receive.
    /// </summary>
    protected void CreatePacketMessage()
    {
        new NetPacketMessage(c_iBufferSize, c_iMaxPacketSize, true);
        new NetPacketMessage(c_iBufferSize, c_iMaxPacketSize, false);
    }

    /// <summary>
    /// Closes any earlier connection and connects to strHost:iPort (an IP text or a host name).
    /// Loopback and private addresses, or bForceNoCrypt, send and receive without cipher.
    /// </summary>
    public void Connect(string strHost, int iPort, bool bForceNoCrypt = false)
    {
        if (m_bUsed)
            m_Connect.CloseConnect();
        m_bUsed = true;

        IPAddress address;
        bool isIP = IPAddress.TryParse(strHost, out address);
        bool isV6 = isIP ? address.AddressFamily == AddressFamily.InterNetworkV6 : m_Connect.IsIPV6(strHost);

        CreatePacketMessage();
        lock (m_FirstLocker)
        {
            m_iFirstSize = 0;
            m_bSysInfoRead = false;
        }
        m_Connect.SetOnReceiveDataCallback(m_OnReceiveFirstPacket);
        m_Connect.SetAddress(strHost, iPort, bForceNoCrypt, isIP);
        m_Connect.StartConnect(isV6);
    }

    public void Close()
    {
        m_bUsed = false;
        m_Connect.CloseConnect();
    }

    /// <summary>
    /// Socket thread: keeps the bytes until Update has read the sys info; after that they go to
    /// the receive framer.
    /// </summary>
    protected void ReceiveFirstPacket(byte[] data, int size)
    {
        lock (m_FirstLocker)
        {
            if (m_bSysInfoRead)
            {
                NetPacketMessage.Receive.ReceiveData(data, size);
                return;
            }
            if (m_iFirstSize + size > m_FirstBuffer.Length)
                Array.Resize(ref m_FirstBuffer, m_iFirstSize + size);
            Array.Copy(data, 0, m_FirstBuffer, m_iFirstSize, size);
            m_iFirstSize += size;
        }
    }

    /// <summary>
    /// Main thread: once the whole sys info is in, installs the coders, answers with the public
    /// key and reports CryptOK. Bytes that came after the sys info go to the receive framer.
    /// </summary>
    protected void UpdateHandshake()
    {
        STPkgSysInfo sysInfo = null;
        lock (m_FirstLocker)
        {
            if (m_bSysInfoRead || m_iFirstSize < 2 || m_iFirstSize < 2 + m_FirstBuffer[1])
                return;
            int iInfoSize = 2 + m_FirstBuffer[1];
            sysInfo = new STPkgSysInfo();
            sysInfo.Serializer(NetPacketMessage.Receive.BuildSerializer(m_FirstBuffer, iInfoSize));
            m_bSysInfoRead = true;
            m_Connect.SetOnReceiveDataCallback(null);
            if (m_iFirstSize > iInfoSize)
            {
                byte[] rest = new byte[m_iFirstSize - iInfoSize];
                Array.Copy(m_FirstBuffer, iInfoSize, rest, 0, rest.Length);
                NetPacketMessage.Receive.ReceiveData(rest, rest.Length);
            }
            m_iFirstSize = 0;
        }

        if (!m_Connect.ReceivePacketSysInfo(sysInfo))
        {
            Close();
            return;
        }
        PublicKeyPacket packet = new PublicKeyPacket();
        m_Connect.GetPublicKey(packet.key);
        try
        {
            m_Connect.SendPacket(packet);
        }
        catch (Exception e)
        {
            LogSystem.Instance.LogError("Send public key error:" + e.Message);
            Close();
            return;
        }
        m_Connect.AddNetEvent((int)ENetConnectState.CryptOK);
    }

    public void Update()
    {
        UpdateHandshake();
        m_Connect.Update();
    }
}
