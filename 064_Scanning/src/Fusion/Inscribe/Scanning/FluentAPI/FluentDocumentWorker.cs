/*
 * Declares a chain of interfaces that makes a document worker take its inbox, processing,
 * processed and error directories in that order before ProcessFiles can be called, because each
 * step returns the interface for the next.
 */
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Common;
using DrabeRelCode;
using System;

namespace Fusion.Inscribe.Scanning.FluentAPI
{
    public interface IFluentInbox
    {
        IFluentProcessing Inbox(string inboxDirectory);

        /// <summary>
        /// Event to fire when a document has been processed and submitted.
        /// </summary>
        event EventHandler DocumentRecieved;
    }

    public interface IFluentProcessing
    {
        IFluentProcessed Processing(string processingDirectory);
    }


    public interface IFluentProcessed
    {
        IFluentError Processed(string processedDirectory);
    }

    public interface IFluentError
    {
        IFluentCSVWorker Error(string errorDirectory);
    }

    public interface IFluentCSVWorker
    {
        /// <summary>
        /// Returns false on failure with the reason in errorMessage; documentCount is also passed
        /// back through an out parameter.
        /// </summary>
        bool ProcessFiles(bool consolidateMatching, string scanSettingType, out int documentCount, out string errorMessage);
    }

}
