/*
 * Reacts to its popsicle's initialization event with an empty handler, doing nothing.
 */
namespace Main.CoreModule
{
    public class PopsicleInitializationVFX : PopsicleHook
    {
        protected override void OnInitialized()
        {
        }
    }
}
