/*
 * Checks that versions parsed from dotted strings compare by major, then minor, then revision
 * through the overloaded comparison operators.
 */
using FelicaTest;
using Xunit;

public class UpdateVersionInfoTests
{
    [Fact]
    public void OrdersByMajorThenMinorThenRevision()
    {
        var v = UpdateVersionInfo.FromVersionString("1.2.3");
        Assert.True(UpdateVersionInfo.FromVersionString("2.0.0") > v);
        // Minor 10 beats 2 here, so parts compare as numbers; a text comparison would put "10"
        // before "2".
        Assert.True(UpdateVersionInfo.FromVersionString("1.10.0") > v);
        Assert.True(UpdateVersionInfo.FromVersionString("1.2.4") > v);
        Assert.True(UpdateVersionInfo.FromVersionString("1.2.3") == v);
        Assert.True(UpdateVersionInfo.FromVersionString("1.1.9") < v);
    }
}
