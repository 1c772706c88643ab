/*
 * Checks the dictionary, list and array helpers: GetValueOrDefault with a fallback value or a
 * provider, the tolerant Get getters, and the PackList and PackMap joiners.
 */
using System.Collections.Generic;
using Xunit;

public class ExtensionTests
{
    [Fact]
    public void MissesGiveTheDefaultOrTheProvidersValue()
    {
        Dictionary<int, string> map = new Dictionary<int, string> { { 1, "one" } };
        Assert.Equal("one", map.GetValueOrDefault(1, "none"));
        Assert.Equal("none", map.GetValueOrDefault(2, "none"));
        Assert.Null(DictionaryExtensions.GetValueOrDefault(map, 2));
        int calls = 0;
        // The provider runs only on a miss: the hit leaves calls at 0 and the miss brings it to 1.
        Assert.Equal("one", map.GetValueOrDefault(1, () => { calls++; return "made"; }));
        Assert.Equal("made", map.GetValueOrDefault(2, () => { calls++; return "made"; }));
        Assert.Equal(1, calls);

        // A miss of the safe getters builds a new value where the type can be made, else default.
        Assert.Empty(new List<int>[0].Get(3));
        Assert.Equal(0, ((int[])null).Get(0));
        Assert.Null(((IDictionary<int, string>)null).Get(1));
    }

    [Fact]
    public void PackListAndPackMapUseTheirSeparators()
    {
        Assert.Equal("1,2,3", new List<int> { 1, 2, 3 }.PackList());
        Assert.Equal("1|2", new List<int> { 1, 2 }.PackList('|'));
        Assert.Equal(string.Empty, new List<int>().PackList());
        Dictionary<int, int> map = new Dictionary<int, int> { { 1, 10 }, { 2, 20 } };
        // The first separator goes inside each pair and the second between pairs. With the
        // defaults, {1:10, 2:20} gives "1,10|2,20", and an empty map gives an empty string.
        Assert.Equal("1,10|2,20", map.PackMap());
        Assert.Equal("1:10;2:20", map.PackMap(':', ';'));
        Assert.Equal(string.Empty, new Dictionary<int, int>().PackMap());
    }
}
