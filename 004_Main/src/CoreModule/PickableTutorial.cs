namespace Main.CoreModule
{
    /// <summary>
    /// The first level's pick-up hint: the first pick-up fades the hint out.
    /// </summary>
    public class PickableTutorial
    {
        public static PickableTutorial Instance { get; } = new PickableTutorial();

        public void OnCollect(CollectableMold mold)
        {
            if (LevelSetter.LevelNumber == 0)
            {
                GameUI.Instance.FadeOutBottomBarMessage();
            }
        }
    }
}
