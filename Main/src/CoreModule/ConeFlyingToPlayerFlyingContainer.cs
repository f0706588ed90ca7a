/*
 * A FlyingToPlayerFlyingContainer typed to itself, with no members of its own.
 */
namespace Main.CoreModule
{
    public class ConeFlyingToPlayerFlyingContainer : FlyingToPlayerFlyingContainer<ConeFlyingToPlayerFlyingContainer>
    {
    }
}
