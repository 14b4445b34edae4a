using Memory;
using Xunit;

/// <summary>MemoryAllocator's pooled buffers, and GCController's low-memory mode as Lua switches it.</summary>
[Collection("Game")]
public class MemoryTests
{
    public MemoryTests(GameFixture game) { }

    static MemoryAllocator Memory { get { return MemoryAllocator.Instance; } }
    static readonly SimpleObjectPoll<object> s_Pool = new SimpleObjectPoll<object>();

    [Fact]
    public void ReturnedBuffersAreReusedExceptInLowMemoryMode()
    {
        // A returned buffer serves the next request it is big enough for; size is what was asked.
        MemoryBuffer first = Memory.GetBuffer(4243);
        byte[] bytes = first.bytes;
        Memory.RecoverBuffer(first);
        MemoryBuffer again = Memory.GetBuffer(4240);
        Assert.Same(bytes, again.bytes);
        Assert.Equal(4240u, again.size);
        // A fixed buffer must have exactly the length asked for (and an exact fit is taken first).
        Memory.RecoverBuffer(again);
        MemoryBuffer fixedOne = Memory.GetFixedBuffer(4240);
        Assert.NotSame(bytes, fixedOne.bytes);
        Assert.Equal(4240, fixedOne.bytes.Length);
        Memory.RecoverBuffer(fixedOne);
        // Buffers of 5 MB and more are never pooled.
        MemoryBuffer big = Memory.GetBuffer(5u << 20);
        Memory.RecoverBuffer(big);
        Assert.NotSame(big.bytes, Memory.GetBuffer(5u << 20).bytes);

        try
        {
            // Low memory: the next return empties the pool, and nothing returned is kept.
            Lua("CS.GCController.LowMemory()");
            MemoryBuffer low = Memory.GetBuffer(4240);
            Assert.Same(fixedOne, low);
            Memory.RecoverBuffer(low);
            Assert.Null(low.bytes);
            Assert.Null(again.bytes);
            // The object pools keep nothing either.
            object node = s_Pool.GetNode();
            s_Pool.RecoverNode(node);
            Assert.NotSame(node, s_Pool.GetNode());
        }
        finally { Lua("CS.GCController.NormalMemory()"); }

        // Back to normal the pool keeps buffers again.
        MemoryBuffer normal = Memory.GetBuffer(4240);
        byte[] normalBytes = normal.bytes;
        Memory.RecoverBuffer(normal);
        Assert.Same(normalBytes, Memory.GetBuffer(4240).bytes);
        Memory.RecoverBuffer(normal);
        Assert.NotNull(normal.bytes);
        object kept = s_Pool.GetNode();
        s_Pool.RecoverNode(kept);
        Assert.Same(kept, s_Pool.GetNode());
    }
}
