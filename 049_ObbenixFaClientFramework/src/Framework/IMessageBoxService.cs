/*
 * Message boxes by severity; the two question variants return the user's answer as a bool.
 */
namespace Obbenix.Fa.Client.Framework.Framework;

public interface IMessageBoxService
{
    void ShowInformation(string message);
    void ShowError(string message);
    void ShowWarning(string message);
    bool ShowQuestion(string message);
    bool ShowQuestionYesNo(string message);
}
