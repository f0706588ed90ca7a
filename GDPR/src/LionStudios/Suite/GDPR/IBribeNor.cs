namespace LionStudios.Suite.GDPR
{
    /// <summary>
    /// The consent dialog as BribeNor drives it.
    /// </summary>
    public interface IBribeNor
    {
        void Initialize(UserStatus userStatus);

        void ShowDynamic();
    }
}
