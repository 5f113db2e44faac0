/*
 * Abstracts a text control: its text, length limit, change and leave events, and disposal.
 */
namespace Obbenix.Fa.Client.Views.Interfaces;

public interface ITextControl
{
    event EventHandler TextChanged;
    event EventHandler Leave;

    string Text { get; set; }
    int MaxTextLength { get; set;}

    void Dispose();
}
