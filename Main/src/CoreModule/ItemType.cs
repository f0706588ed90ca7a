/*
 * Kinds of item: popsicles are numbered 0 and hands 1.
 */
namespace Main.CoreModule
{
    public enum ItemType
    {
        Popsicle,
        Hand,
    }
}
