using System;
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Аргументы события с сообщением.
    /// </summary>
    internal sealed class StatusMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Сообщение.
        /// </summary>
        private string message;

        /// <summary>
        /// Тип этого сообщения.
        /// </summary>
        private wcrigr messageType;

        /// <summary>
        /// Возвращает сообщение.
        /// </summary>
        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Возвращает или задает тип этого сообщения.
        /// </summary>
        public wcrigr MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        /// <summary>
        /// Инициализирует экземпляр класса с заданными параметрами.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        public StatusMessageEventArgs(string message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException("message");
            }

            this.message = message;
        }
    }
}
