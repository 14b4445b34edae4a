namespace NetFrameWork
{
    /// <summary>
    /// Connection states reported by NetConnect; the order is the one Lua sees.
    /// </summary>
    public enum ENetConnectState
    {
        None,
        NotReachable,
        ConnectOK,
        OffseLine,
        ConnectError,
        Close,
        CryptOK,
        Count,
    }

    public delegate void NetStateEvent(ENetConnectState state);

    /// <summary>
    /// Gets one received packet; the serializer stands at the start of its payload.
    /// </summary>
    public delegate void ReceiveDataEvent(ISerializer packet);

    /// <summary>
    /// Raw bytes from the socket thread; they are only valid during the call.
    /// </summary>
    public delegate void OnReceiveDatas(byte[] data, int size);
}
