/*
 * Immutable pair of process id and command line, both strings set only by the constructor.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

public class ProcessInfo
{
    public ProcessInfo(string processId, string commandLine)
    {
        ProcessId = processId;
        CommandLine = commandLine;
    }

    public string ProcessId { get; }
    public string CommandLine { get; }
}
