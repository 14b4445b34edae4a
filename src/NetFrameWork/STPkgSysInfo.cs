namespace NetFrameWork
{
    /// <summary>
    /// The first packet the server sends: the encryption method and the key for the client's
    /// encoder. On the wire: method (1 byte), key length (1 byte), then the key bytes.
    /// </summary>
    public class STPkgSysInfo : PacketBase
    {
        /// <summary>
        /// 2 means the client sends without encryption.
        /// </summary>
        public byte chDefEncryptMethod = 0;
        public byte chCryptKeyLen = 0;
        /// <summary>
        /// Room for any key length a byte can state.
        /// </summary>
        public byte[] chCryptKey = new byte[256];

        public override void Serializer(ISerializer ser)
        {
            ser.Serialize(ref chDefEncryptMethod);
            ser.Serialize(ref chCryptKeyLen);
            ser.Serialize(chCryptKey, 0, chCryptKeyLen);
        }
    }
}
