/*
 * Hides the remove-ads button by deactivating its content object.
 */
namespace Main.UIModule
{
    public partial class RemoveAdsButton
    {
        private void Hide() => content.SetActive(false);
    }
}
