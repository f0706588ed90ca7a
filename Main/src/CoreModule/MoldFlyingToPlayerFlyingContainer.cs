/*
 * A self-typed FlyingToPlayerFlyingContainer for molds, with no members of its own.
 */
namespace Main.CoreModule
{
    public class MoldFlyingToPlayerFlyingContainer : FlyingToPlayerFlyingContainer<MoldFlyingToPlayerFlyingContainer>
    {
    }
}
