// Stand-in for the Fleck library's WebSocketServer (Fleck is not served by the package registry here):
// only the members 004_SyveNia/src/SocketServer.cs uses. The WebSocket protocol itself is handled by
// the WebSocketSharp-netstandard package; this file only adapts its per-session behaviour to Fleck's
// callback style (Start(config) is called once per new connection, which then sets its handlers).
using System;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Fleck
{
    public class WebSocketServer
    {
        private readonly WebSocketSharp.Server.WebSocketServer inner;

        /// <param name="location">e.g. "ws://127.0.0.1:8080" or "ws://0.0.0.0:8080".</param>
        public WebSocketServer(string location)
        {
            inner = new WebSocketSharp.Server.WebSocketServer(location);
        }

        /// <summary>Starts listening; <paramref name="config"/> is called for every new connection.</summary>
        public void Start(Action<IWebSocketConnection> config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));
            inner.Log.Level = FleckLog.ToWebSocketSharp(FleckLog.Level);
            // Fleck drops no idle client: no sweep closing each client that answers no ping within a second every minute
            inner.KeepClean = false;
            inner.AddWebSocketService<Session>("/", () =>
            {
                var connection = new Connection();
                config(connection);
                return connection.Session;
            });
            inner.Start();
        }

        /// <summary>The handlers and actions of one client connection, as Fleck's callers see it.</summary>
        private sealed class Connection : IWebSocketConnection
        {
            public readonly Session Session;

            public Connection() { Session = new Session(this); }

            public Action OnOpen { get; set; } = () => { };
            public Action OnClose { get; set; } = () => { };
            public Action<string> OnMessage { get; set; } = _ => { };

            public void Send(string message) => Session.SendText(message);

            public void Close() => Session.CloseSession();
        }

        /// <summary>One WebSocketSharp session, passing its events on to its Connection.</summary>
        private sealed class Session : WebSocketBehavior
        {
            private readonly Connection owner;

            public Session(Connection owner) { this.owner = owner; }

            protected override void OnOpen() => owner.OnOpen?.Invoke();

            protected override void OnClose(CloseEventArgs e) => owner.OnClose?.Invoke();

            protected override void OnMessage(MessageEventArgs e)
            {
                if (e.IsText)
                    owner.OnMessage?.Invoke(e.Data);
            }

            internal void SendText(string message) => Send(message);

            internal void CloseSession()
            {
                if (State == WebSocketState.Open || State == WebSocketState.Connecting)
                    Context?.WebSocket.Close();
            }
        }
    }
}
