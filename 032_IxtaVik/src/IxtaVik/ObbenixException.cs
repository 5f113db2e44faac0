using System;

namespace IxtaVik;

public class ObbenixException : Exception
{
    public TzCommandError CommandError { get; set; } = TzCommandError.ERROR_MESSAGE;

    public static ObbenixException FromException(Exception ex)
    {
        // The loop reaches the innermost exception, so its message becomes this exception's
        // message.
        while (ex.InnerException != null)
            ex = ex.GetBaseException();
        return new ObbenixException(ex);
    }

    public ObbenixException(Exception ex)
        : base(ex.Message, ex)
    {
    }

    public ObbenixException(string message, TzCommandError err = TzCommandError.ERROR_MESSAGE)
        : base(message) => CommandError = err;

    public ObbenixException(string message, Exception ex)
        : base(message, ex)
    {
    }
}

/// <summary>A command refused with an error code; the message is the code's name.</summary>
public class TzCommandErrorException : ObbenixException
{
    public TzCommandErrorException(TzCommandError error)
        : base(error.ToString(), error)
    {
    }
}
