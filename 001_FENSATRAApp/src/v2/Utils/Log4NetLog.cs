/*
 * Adapts a log4net logger to the ILog interface and, for Error and Fatal calls, also queues a
 * report for the server. Reports go into a static queue shared by every instance. The first report
 * starts a single background thread which, once a logged-in user exists, drains up to ten items at
 * a time into a ReportExceptionCommand. That thread keeps the command sender of whichever instance
 * reported first and loops for the life of the process. Debug, Info and Warn calls only write to
 * log4net.
 */
using System;
using System.Collections.Generic;
using NY.Common.Bus;
using NY.Common.Logging;
using WELMEREL.AppContract.Commands.UserSession;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using WELMEREL.AppContract.Commands.DratebexApi.Common;

namespace FENSATRA.App.v2.Utils
{
    public class Log4NetLog : ILog
    {
        /// <summary>
        /// Shared by all instances. Enqueue and dequeue both lock on the queue object itself.
        /// </summary>
        private static Queue<ReportInfo> _queue = new Queue<ReportInfo>();

        /// <summary>
        /// Set once, after the sync thread starts, and never reset, so at most one thread is
        /// created per process.
        /// </summary>
        private static bool _syncThreadStart;
        private static object _syncThreadLocker = new object();

        private log4net.ILog _log;

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;

        private class ReportInfo
        {
            public string ErrorTypeName { get; set; }
            public string Message { get; set; }
            public string StackTrace { get; set; }
        }

        private static void SyncToServer(object parameter)
        {
            // The parameter is the ICommandSender handed to Thread.Start in ReportToServer.
            var commandSender = (ICommandSender)parameter;
            while (true)
            {
                // Any exception thrown in a pass, including a failed send, is swallowed and the
                // loop starts again. Items already dequeued in that pass are not put back.
                try
                {
                    // Sending waits for a logged-in user. While GetLoginUserInfoCommand yields
                    // null, the thread pauses 5 s and retries, and queued reports stay in the
                    // queue.
                    var info = commandSender.SendAndGetResult<GetLoginUserInfoCommand.ResultInfo, GetLoginUserInfoCommand>(new GetLoginUserInfoCommand(), m => m.ReturnResult);
                    if (info == null)
                    {
                        // Joining the current thread with a timeout simply blocks for that many
                        // milliseconds, acting as a sleep.
                        System.Threading.Thread.CurrentThread.Join(5000);
                        continue;
                    }
                    var removeInfos = new List<ReportInfo>();
                    // At most ten reports are taken per batch. An empty queue, or the
                    // InvalidOperationException Dequeue throws when empty, ends the batch early.
                    for (int i = 0; i < 10; i++)
                    {
                        if (_queue.Count > 0)
                        {
                            try
                            {
                                ReportInfo tmpInfo;
                                lock (_queue)
                                {
                                    tmpInfo = _queue.Dequeue();
                                }
                                if (tmpInfo != null)
                                {
                                    removeInfos.Add(tmpInfo);
                                }
                            }
                            catch (InvalidOperationException)
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (removeInfos.Count > 0)
                    {
                        commandSender.Send(new ReportExceptionCommand
                        {
                            Exceptions = removeInfos.Mapping<ReportInfo, ReportExceptionCommand.ExceptionItem>(m => new ReportExceptionCommand.ExceptionItem
                            {
                                ErrorTypeName = m.ErrorTypeName,
                                Message = m.Message,
                                StackTrace = m.StackTrace
                            })
                        });
                        // After a sent batch the loop pauses only 500 ms so a backlog drains
                        // quickly. An empty pass waits 5 s instead.
                        System.Threading.Thread.CurrentThread.Join(500);
                    }
                    else
                    {
                        System.Threading.Thread.CurrentThread.Join(5000);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        private static void ReportToServer(Exception exception, ICommandSender commandSender)
        {
            #region 当前不能转发的异常
            // Null exceptions are ignored. So are BizException and its subclasses, which include
            // NotVipPermissionException.
            if (exception == null)
            {
                return;
            }
            #region 业务异常和vip异常 不予上报
            if (exception is BizException)
            {
                return;
            }
            if (exception is NotVipPermissionException)
            {
                return;
            }
            #endregion

            #endregion
            // Only the type name, message and stack trace are kept; inner exceptions are not
            // reported.
            var info = new ReportInfo
            {
                ErrorTypeName = exception.GetType().Name,
                Message = exception.Message,
                StackTrace = exception.StackTrace
            };
            ReportToServer(info, commandSender);
        }
        /// <summary>
        /// Text reports carry only Message; their type name and stack trace stay null.
        /// </summary>
        private static void ReportToServer(string message, ICommandSender commandSender)
        {
            var info =new ReportInfo
            {
                Message = message
            };
            ReportToServer(info, commandSender);
        }
        private static void ReportToServer(ReportInfo info, ICommandSender commandSender)
        {
            lock (_queue)
            {
                _queue.Enqueue(info);
            }
            // Double-checked start. The outer test skips the lock once the thread runs, and the
            // inner test under _syncThreadLocker stops two racing callers from starting two
            // threads.
            if (!_syncThreadStart)
            {
                lock (_syncThreadLocker)
                {
                    if (!_syncThreadStart)
                    {
                        var syncThread = new System.Threading.Thread(SyncToServer);
                        // A background thread, so it does not keep the process alive at exit.
                        syncThread.IsBackground = true;
                        syncThread.Start(commandSender);
                        _syncThreadStart = true;
                    }
                }
            }
        }


        public Log4NetLog(log4net.ILog log, ICommandSender commandSender, IEventPublisher eventPublisher)
        {
            _log = log;
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
        }

        #region ILog members

        public bool IsDebugEnabled
        {
            get { return _log.IsDebugEnabled; }
        }

        public void Debug(object message)
        {
            _log.Debug(message);
        }

        public void Debug(object message, System.Exception exception)
        {
            _log.Debug(message, exception);
        }

        public void DebugFormat(string format, params object[] args)
        {
            _log.DebugFormat(format, args);
        }

        public void Error(object message)
        {
            _log.Error(message);
            // An Exception passed as the message is reported with its type and stack trace.
            // Anything else is reported through its ToString text.
            if (message is System.Exception)
            {
                ReportToServer((System.Exception)message, _commandSender);
            }
            else
            {
                ReportToServer(message.ToString(), _commandSender);
            }
        }

        public void Error(object message, System.Exception exception)
        {
            _log.Error(message, exception);
            // Only the exception is reported, not the message. When exception is null, nothing is
            // queued.
            ReportToServer(exception, _commandSender);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            _log.ErrorFormat(format, args);
            // The text is formatted again with string.Format and reported as a plain message.
            ReportToServer(string.Format(format, args), _commandSender);
        }

        public void Fatal(object message)
        {
            _log.Fatal(message);
            // Routes reports the same way as Error(object).
            if (message is System.Exception)
            {
                ReportToServer((System.Exception)message, _commandSender);
            }
            else
            {
                ReportToServer(message.ToString(), _commandSender);
            }
        }

        public void Fatal(object message, System.Exception exception)
        {
            _log.Fatal(message, exception);
            ReportToServer(exception, _commandSender);
        }

        public void FatalFormat(string format, params object[] args)
        {
            _log.FatalFormat(format, args);
            ReportToServer(string.Format(format, args), _commandSender);
        }

        public void Info(object message)
        {
            _log.Info(message);
        }

        public void Info(object message, System.Exception exception)
        {
            _log.Info(message, exception);
        }

        public void InfoFormat(string format, params object[] args)
        {
            _log.InfoFormat(format, args);
        }

        public void Warn(object message)
        {
            _log.Warn(message);
        }

        public void Warn(object message, System.Exception exception)
        {
            _log.Warn(message, exception);
        }

        public void WarnFormat(string format, params object[] args)
        {
            _log.WarnFormat(format, args);
        }

        #endregion

    }
}
