/*
 * Like the cone container, a self-typed FlyingToPlayerFlyingContainer that adds no members.
 */
namespace Main.CoreModule
{
    public class FrozenYogurtFlyingToPlayerFlyingContainer : FlyingToPlayerFlyingContainer<FrozenYogurtFlyingToPlayerFlyingContainer>
    {
    }
}
