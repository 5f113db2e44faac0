namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds four notifications and raises each one only when handlers are attached.
    /// </summary>
    internal sealed class NotificationHub
    {
        /// <summary>
        /// ItemNotified and ItemConfirmed share one handler type and take wcrmja arguments, while
        /// the two Value events take wcrmjc.
        /// </summary>
        public event wcrmiw ItemNotified;

        public event wcrmix ValueNotified;

        public event wcrmix ValueConfirmed;

        public event wcrmiw ItemConfirmed;

        /// <summary>
        /// Raises the ItemNotified event.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The event arguments</param>
        public void RaiseItemNotified(object sender, wcrmja args)
        {
            // With no handlers attached the call does nothing, so callers can raise without
            // checking for subscribers first.
            var hasHandlers = false;
            if (ItemNotified != null)
            {
                hasHandlers = true;
            }
            if (hasHandlers)
            {
                // Handlers run in order on the caller's thread, and an exception from one stops
                // the rest and reaches the caller.
                ItemNotified.Invoke(sender, args);
            }
        }
        /// <summary>
        /// Raises the ValueNotified event.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The event arguments</param>
        public void RaiseValueNotified(object sender, wcrmjc args)
        {
            var hasHandlers = false;
            if (ValueNotified != null)
            {
                hasHandlers = true;
            }
            if (hasHandlers)
            {
                ValueNotified.Invoke(sender, args);
            }
        }
        /// <summary>
        /// Raises the ValueConfirmed event.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The event arguments</param>
        public void RaiseValueConfirmed(object sender, wcrmjc args)
        {
            // Same rule as the other raisers: no handlers means no call.
            var hasHandlers = false;
            if (ValueConfirmed != null)
            {
                hasHandlers = true;
            }
            if (hasHandlers)
            {
                ValueConfirmed.Invoke(sender, args);
            }
        }
        /// <summary>
        /// Raises the ItemConfirmed event.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The event arguments</param>
        public void RaiseItemConfirmed(object sender, wcrmja args)
        {
            var hasHandlers = false;
            if (ItemConfirmed != null)
            {
                hasHandlers = true;
            }
            if (hasHandlers)
            {
                ItemConfirmed.Invoke(sender, args);
            }
        }
    }
}
