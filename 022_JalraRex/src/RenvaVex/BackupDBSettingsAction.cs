/*
 * Serializes the instance's database settings to XML and writes them to the configured backup
 * file, either as plain text or, when encryption is on, as bytes encrypted with the configured
 * password.
 */
using System.Text;
using IxtaVik;
using IxtaVik.Encryption;

namespace RenvaVex;

public class BackupDBSettingsAction : IAutomationAction
{
    public string ActionName => "Backup DB Settings";

    public Task Execute(AutomationManager manager, ISettings settings, JalraRex.TzNetClient TZ_CI, CancellationToken cancellationToken)
    {
        var currentSettings = settings as BackupDBSettingsSettings;

        var xml = TZ_CI.InstanceSettings.DBSettings.ToXML(default(TzSettingsKey), TzSettingsKey.DB);

        // The encrypted branch encrypts the UTF-8 bytes of the XML and writes raw bytes, while the
        // plain branch writes the XML string directly.
        if (currentSettings.Encrypt)
        {
            var encryptionProvider = new EncryptionProvider();

            var xmlEncrypt = encryptionProvider.Encrypt(currentSettings.Password, Encoding.UTF8.GetBytes(xml));
            File.WriteAllBytes(currentSettings.BackupFilePath, xmlEncrypt);
        }
        else
        {
            File.WriteAllText(currentSettings.BackupFilePath, xml);
        }

        return Task.CompletedTask;
    }
}
