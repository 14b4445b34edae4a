namespace NetFrameWork
{
    /// <summary>
    /// A packet that reads or writes its own fields through an ISerializer.
    /// </summary>
    public abstract class PacketBase
    {
        public abstract void Serializer(ISerializer ser);
    }
}
