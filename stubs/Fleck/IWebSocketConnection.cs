// Stand-in for the Fleck library's IWebSocketConnection (Fleck is not served by the package registry here):
// only the members 004_SyveNia/src/SocketServer.cs uses.
using System;

namespace Fleck
{
    /// <summary>One client connection; the server's Start callback sets the handlers.</summary>
    public interface IWebSocketConnection
    {
        /// <summary>Called once the opening handshake has completed.</summary>
        Action OnOpen { get; set; }

        /// <summary>Called when the connection has closed (either side).</summary>
        Action OnClose { get; set; }

        /// <summary>Called for every text message the client sends.</summary>
        Action<string> OnMessage { get; set; }

        /// <summary>Sends a text message to the client.</summary>
        void Send(string message);

        /// <summary>Closes the connection.</summary>
        void Close();
    }
}
