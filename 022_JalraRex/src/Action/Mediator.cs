/*
 * Reads one message from the client's input DataSet and sends its type and body through an
 * IMessageProxy resolved from a per-call service scope. It then writes the reply as the single row
 * of a new "Result" table in the output DataSet. Validation comes first, and any failure or
 * cancellation is returned as a command error instead of being thrown.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;

using Obbenix.Core.Server.Infrastructure;

using static IxtaVik.TzCommandError;

namespace JalraRex.Action
{
    public static class Mediator
    {
        public static async Task<IxtaVik.TzCommandError> ExecuteScopedCommand(TzNetClient TZ_CI, CancellationToken token)
        {
            try
            {
                // Validation has to pass before the next lines run, because they index row 0 of
                // the Message table directly.
                var error = TZ_CI.CheckOnInputValues(TZ_CI.ds_in, "Message", 1,
                                "messageType", "System.String", -1,
                                "messageBody", "System.String", -1);

                if (error != IxtaVik.TzCommandError.IsOK)
                    return error;

                string messageType = TZ_CI.ds_in.Tables["Message"].Rows[0]["messageType"].ToString();
                string messageBody = TZ_CI.ds_in.Tables["Message"].Rows[0]["messageBody"].ToString();

                // The scope is disposed when the method exits, so the proxy it provides must not
                // be used after this call.
                using var scope = TZ_CI.GetServiceScope();

                // The `as` cast yields null if the service is not registered; the Send call then
                // throws and ends in the general catch as ErrorExecuteCommand.
                var proxy = scope.ServiceProvider.GetService(typeof(IMessageProxy)) as IMessageProxy;
                string result = await proxy.Send(messageType, messageBody, token);

                DataTable dt_message = TZ_CI.ds_out.Tables.Add("Result");
                dt_message.Columns.Add("resultBody", typeof(string));
                dt_message.Rows.Add(new object[] { result });

                return IxtaVik.TzCommandError.IsOK;
            }
            catch (IxtaVik.ObbenixException ex)
            {
                TzServer.LogException(nameof(ExecuteScopedCommand), ex);
                return ex.CommandError;
            }
            catch (OperationCanceledException)
            {
                return Canceled;
            }
            catch (Exception ex)
            {
                // Any failure raised while cancellation is pending is reported as Canceled without
                // being logged.
                if (token.IsCancellationRequested)
                    return Canceled;

                // Unwrapping first lets a ObbenixException hidden inside an aggregate or wrapper
                // return its own command error.
                ex = ex.GetBaseException();
                TzServer.LogException(nameof(ExecuteScopedCommand), ex);

                if (ex is IxtaVik.ObbenixException obbenixEx)
                    return obbenixEx.CommandError;

                // The message of the unwrapped exception, and of its inner exception if present,
                // is handed back to the client.
                TZ_CI.AddErrorMessage(ex.Message, ex.InnerException == null ? string.Empty : ex.InnerException.Message);
                return ErrorExecuteCommand;
            }
        }
    }
}
