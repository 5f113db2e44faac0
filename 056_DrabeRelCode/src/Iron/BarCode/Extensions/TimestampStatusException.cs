using System;

namespace Iron.BarCode.Extensions {
/// <summary>
    /// A wrapper for Bouncy Castle errors.
    /// </summary>
    internal class TimestampStatusException : Exception
    {
        /// <summary>
        /// Gets the status value.
        /// </summary>
        private readonly int status;

        /// <summary>
        /// Gets the status value.
        /// </summary>
        public int Status
        {
            // Holds the status the TSA returned, so callers can tell why a request failed.
            get { return status; }
        }

        /// <summary>
        /// Creates an instance of <see cref="TimestampStatusException"/>.
        /// </summary>
        /// <param name="status">The status value.</param>
        /// <param name="message">The message.</param>
        public TimestampStatusException(int status,string message) : base(message)
        {
            // The status is kept separate from the message so callers can branch on it.
            this.status = status;
        }

        /// <summary>
        /// Creates an instance of <see cref="TimestampStatusException"/>.
        /// </summary>
        /// <param name="status">The status value.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public TimestampStatusException(int status,string message,Exception innerException) : base(message,innerException)
        {
            this.status = status;
        }
    }
}
