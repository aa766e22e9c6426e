/*
 * Checks, for each of four scenes, that calling its Back handler loads the Home scene within 0.6
 * seconds, with a full dress-up saved first.
 */
using Xunit;

public class BackTest : EngineTest
{
    [Theory]
    [InlineData("Spa")]
    [InlineData("Dentist")]
    [InlineData("DressUp")]
    [InlineData("Show")]
    public void BackLoadsHome(string scene)
    {
        // The show dresses the dragon from a finished dress-up.
        foreach (Body body in System.Enum.GetValues(typeof(Body)))
        {
            ManagerData.Instance.SetDressUp(body, 0);
        }
        Program.Start(scene);
        Do("call " + scene + " Back", "wait 0.6");
        Assert.Contains("scene Home", lines);
    }
}
