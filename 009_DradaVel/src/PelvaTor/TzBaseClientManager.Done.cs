using System.Windows.Forms;
using IxtaVik;

namespace PelvaTor
{
    public partial class TzBaseClientManager
    {
        /// <summary>
        /// Ends the connection: the receive loop stops, the socket closes and the session counts as
        /// logged out. A required disconnect (the server or the network ended the session) keeps
        /// that state for IsDisconnectRequired; a deliberate one clears it.
        /// </summary>
        public virtual void Disconnect(bool required)
        {
            OnLogMessage("TzClientManager.Disconnect", required ? "Required" : string.Empty);
            isRecieving = false;
            isReconnecting = false;
            m_isLogined = false;
            DoneTCPClient();
            isDisconnected = true;
            if (required)
            {
                connStatus = ConnectionStatus.DISCONNECT_REQUIRED;
            }
            else
            {
                m_isDisconnectRequired = false;
                connStatus = ConnectionStatus.DISCONNECT;
            }
        }

        /// <summary>
        /// Undoes Init once, when the manager ends: the connection is closed and the hooks Init set
        /// (message filter, debug mode handler, exception form hooks, message window) are removed.
        /// False when it had ended already.
        /// </summary>
        protected virtual bool Done()
        {
            if (isDisposed)
            {
                return false;
            }
            isDisposed = true;
            OnLogMessage("TzClientManager.Done", string.Empty);
            if (m_isConnected || isRecieving)
            {
                Disconnect(false);
            }
            TzTypesSettings.OnDebugModeChanged -= new NullEventHandler(OnDebugModeChanged);
            if (withGUI)
            {
                Application.RemoveMessageFilter(this);
                TzFormException.OnInitForm = null;
                TzFormException.OnDoneForm = null;
                if (formMessages != null && !formMessages.IsDisposed)
                {
                    formMessages.Dispose();
                }
            }
            formMessages = null;
            return true;
        }
    }
}
