using Xunit;

public class StartTests
{
    [Fact]
    public void Placeholder()
    {
        Play.Start(false);
    }
}
