/*
 * Store element kinds: Popsicle as 0 and Hand as 1.
 */
namespace Main.UIModule
{
    public enum ElementType
    {
        Popsicle,
        Hand,
    }
}
