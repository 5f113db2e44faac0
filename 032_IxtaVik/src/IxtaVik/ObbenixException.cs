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
            ex = ex.InnerException;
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

public static class TzCommandErrorExtensions
{
    /// <summary>Throws the error as a TzCommandErrorException.</summary>
    public static void ThrowException(this TzCommandError error) => throw new TzCommandErrorException(error);

    /// <summary>Throws unless the command succeeded (NONE).</summary>
    public static void ThrowExceptionIfError(this TzCommandError error)
    {
        if (error != TzCommandError.NONE)
            throw new TzCommandErrorException(error);
    }

    /// <summary>Throws unless the command succeeded; no result counts as success.</summary>
    public static void ThrowExceptionIfError(this TzCommandError? error)
    {
        if (error.HasValue)
            error.Value.ThrowExceptionIfError();
    }
}
