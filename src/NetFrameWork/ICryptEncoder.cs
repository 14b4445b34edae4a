namespace NetFrameWork
{
    /// <summary>
    /// Encodes outgoing packet payloads in place or into a second buffer.
    /// </summary>
    public interface ICryptEncoder
    {
        /// <summary>
        /// Installs the key the peer sent.
        /// </summary>
        bool SetPublicKey(byte[] key, int iLength);
        float GetMaxMulti();
        bool CanUseSameBuff();
        int Encode(byte[] pBuff, int nLen);
        int Encode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen);
    }
}
