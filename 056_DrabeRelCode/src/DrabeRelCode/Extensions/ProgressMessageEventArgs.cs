using System;
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Аргументы события с сообщением.
    /// </summary>
    internal sealed class ProgressMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Сообщение.
        /// </summary>
        private string message;

        /// <summary>
        /// Тип этого сообщения.
        /// </summary>
        private wcriiw messageType;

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
        public wcriiw MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        /// <summary>
        /// Инициализирует экземпляр класса с заданными параметрами.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        public ProgressMessageEventArgs(string message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException("message");
            }

            this.message = message;
        }
    }
}
