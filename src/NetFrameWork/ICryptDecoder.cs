namespace NetFrameWork
{
    /// <summary>
    /// Decodes incoming packet payloads in place or into a second buffer.
    /// </summary>
    public interface ICryptDecoder
    {
        /// <summary>
        /// Writes this side's key for the peer into bBuffer and returns its length.
        /// </summary>
        int GetPublicKey(byte[] bBuffer);
        float GetMaxMulti();
        bool CanUseSameBuff();
        int Decode(byte[] pBuff, int nLen);
        int Decode(byte[] pDes, int nDesLen, byte[] pSrc, int nSrcLen);
    }
}
