/*
 * Behaves exactly like Freezer, only as a separate component type.
 */
namespace Main.CoreModule
{
    public class FreezerWhole : Freezer
    {

    }
}
