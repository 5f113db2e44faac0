using IxtaVik;

namespace JalraRex.Configurations
{
    /// <summary>Where the server's settings are kept: they are loaded once, read, and saved back.</summary>
    public interface ISettingsProvider
    {
        IServerSettings Settings { get; }
        void LoadSettings();
        void SaveSettings();
    }

    public interface ISettingsProvider<out T> where T : IServerSettings
    {
        T Settings { get; }
    }
}
