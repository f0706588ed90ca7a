namespace Main.UIModule
{
    /// <summary>
    /// What the unlock showcase shows: whether it is on screen.
    /// </summary>
    public class ShowcaseInfo
    {
        public bool isVisible;
    }
}
