using Interop05;
using Xunit;

public class Tests
{
    [Fact]
    public void Interop05HandsTheMessageBack()
    {
        Assert.Equal("hello", new Interop05Class().CallDotNet("hello"));
        Assert.Equal("hello", Interop05Class.Interop05LinkTest("hello"));
    }
}
