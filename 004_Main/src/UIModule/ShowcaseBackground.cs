namespace Main.UIModule
{
    public enum ShowcaseBackground
    {
    }
}
