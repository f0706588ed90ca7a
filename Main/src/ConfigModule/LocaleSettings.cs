using System.Globalization;

namespace Main.ConfigModule
{
    /// <summary>
    /// The player's locale, as the device reports it.
    /// </summary>
    public class LocaleSettings
    {
        public static LocaleSettings Instance { get; } = new LocaleSettings();

        public string Locale => CultureInfo.CurrentCulture.Name;
    }
}
