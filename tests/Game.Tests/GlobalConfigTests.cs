/*
 * Checks that GlobalConfig's binary insert keeps string and int lists sorted whatever order values
 * arrive in, and that its binary find gives the index of a present value or -1 for an absent one.
 */
using System.Collections.Generic;
using Xunit;

public class GlobalConfigTests
{
    [Fact]
    public void SortedListsInsertInOrderAndFindByValue()
    {
        var strings = new List<string>();
        foreach (string v in new[] { "c", "a", "b" }) GlobalConfig.BinaryInsert(strings, v);
        Assert.Equal(new[] { "a", "b", "c" }, strings);
        Assert.Equal(1, GlobalConfig.BinaryFind(strings, "b"));
        Assert.Equal(-1, GlobalConfig.BinaryFind(strings, "d"));

        var ints = new List<int>();
        foreach (int v in new[] { 30, 10, 20 }) GlobalConfig.BinaryInsert(ints, v);
        Assert.Equal(new[] { 10, 20, 30 }, ints);
        Assert.Equal(2, GlobalConfig.BinaryFind(ints, 30));
        Assert.Equal(-1, GlobalConfig.BinaryFind(ints, 15));
    }
}
