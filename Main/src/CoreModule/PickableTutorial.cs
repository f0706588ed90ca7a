namespace Main.CoreModule
{
    /// <summary>
    /// The first level's pick-up hint: the first pick-up fades the hint out.
    /// </summary>
    public class PickableTutorial
    {
        public static PickableTutorial Instance { get; } = new PickableTutorial();

        /// <summary>
        /// Takes any pick-up: a mold, a cone's rank or a yogurt's flavour.
        /// </summary>
        public void OnCollect(object pickable)
        {
            if (LevelSetter.LevelNumber == 0)
            {
                GameUI.Instance.FadeOutBottomBarMessage();
            }
        }
    }
}
