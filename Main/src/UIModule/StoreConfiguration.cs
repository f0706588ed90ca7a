/*
 * A store configuration that exposes a get-only Id.
 */
namespace Main.UIModule
{
    public class StoreConfiguration
    {
        public int Id { get; }
    }
}
