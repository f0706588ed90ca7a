namespace LionStudios.Suite.GDPR
{
    /// <summary>
    /// Whether consent rules apply to this user, as the start-up data tells.
    /// </summary>
    public enum UserStatus
    {
        Unknown,
        Applies,
        DoesNotApply,
    }
}
