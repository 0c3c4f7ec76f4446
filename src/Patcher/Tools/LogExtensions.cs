/*
 * Logs an exception at error level, with a message, through the extended log4net logger.
 */
namespace Garlarel.SubLinker.Patcher.Tools
{
    using System;
    using log4net;

    internal static class LogExtensions
    {
        #region Public Methods

        public static void LogException(this ILog logger, Exception ex, string message)
        {
            logger.Error(message, ex);
        }

        #endregion
    }
}
