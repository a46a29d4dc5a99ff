// Stand-in for the Fleck library's logging switch (FleckLog.Level / LogLevel), members
// 004_SyveNia/src/SocketServer.cs uses only. The level is handed to WebSocketSharp's own logger.
namespace Fleck
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }

    public static class FleckLog
    {
        /// <summary>Lowest level written by servers started after it is set.</summary>
        public static LogLevel Level = LogLevel.Info;

        internal static WebSocketSharp.LogLevel ToWebSocketSharp(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Debug: return WebSocketSharp.LogLevel.Debug;
                case LogLevel.Info: return WebSocketSharp.LogLevel.Info;
                case LogLevel.Warn: return WebSocketSharp.LogLevel.Warn;
                default: return WebSocketSharp.LogLevel.Error;
            }
        }
    }
}
