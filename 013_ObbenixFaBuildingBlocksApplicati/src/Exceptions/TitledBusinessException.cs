/*
 * Business exception that carries a Title alongside the message passed to the base.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class TitledBusinessException : ObbenixBaseException
{
    public string Title { get; }

    public TitledBusinessException(string title, string message) : base(message)
    {
        this.Title = title;
    }
}
