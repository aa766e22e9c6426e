using Xunit;

public class BackTest : EngineTest
{
    [Theory]
    [InlineData("Spa")]
    [InlineData("Dentist")]
    [InlineData("DressUp")]
    public void BackLoadsHome(string scene)
    {
        Program.Start(scene);
        Do("call " + scene + " Back", "wait 0.6");
        Assert.Contains("scene Home", lines);
    }
}
