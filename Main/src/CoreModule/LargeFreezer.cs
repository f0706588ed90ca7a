namespace Main.CoreModule
{
    public class LargeFreezer : Freezer
    {
    }
}
