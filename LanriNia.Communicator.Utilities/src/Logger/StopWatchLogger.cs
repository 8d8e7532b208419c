namespace LanriNia.Communicator.Utilities.Logger
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Times nested operations on one shared static stack, so each Stop pairs with the most recent
    /// Start. The stack is not locked.
    /// </summary>
    public class StopWatchLogger
    {
        private static readonly Stack<StopwatchWrapper> Watches = new Stack<StopwatchWrapper>();

        public static void StartOperation(string operationName)
        {
            Watches.Push(SetupOperation(operationName));
        }

        public static void StartOperation(string operationName, bool logStart)
        {
            var stopWatch = SetupOperation(operationName);
            Watches.Push(stopWatch);

            // When the start is logged, the end message gets an "End : " prefix so the two lines
            // can be paired.
            if (logStart)
            {
                Logger.Global.Log(stopWatch.Level, string.Format("[{0}]\t{1}", GetElapsedTimeNiceFormat(stopWatch.Watch.Elapsed), "Start : " + stopWatch.OperationName));
                stopWatch.AddPrefix = true;
            }
        }

        /// <summary>
        /// Operations started through this helper always log at Info.
        /// </summary>
        private static StopwatchWrapper SetupOperation(string operationName)
        {
            var stopWatch = new StopwatchWrapper
            {
                OperationName = operationName,
                Watch = new Stopwatch()
            };
            stopWatch.Watch.Start();
            stopWatch.Level = LogLevel.Info;

            return stopWatch;
        }

        public static void StartOperation(string operationName, LogLevel level)
        {
            var wrapper = new StopwatchWrapper
                              {
                                  OperationName = operationName,
                                  Watch = new Stopwatch(),
                                  Level = level,
                              };
            wrapper.Watch.Start();

            Watches.Push(wrapper);
        }

        public static void StopOperation()
        {
            StopOperation(Logger.Global);
        }

        public static void StopOperation(Logger logger)
        {
            // Throws if more stops than starts have been made.
            var wrapper = Watches.Pop();

            wrapper.Watch.Stop();

            if (wrapper.AddPrefix)
            {
                logger.Log(wrapper.Level, string.Format("[{0}]\t{1}", GetElapsedTimeNiceFormat(wrapper.Watch.Elapsed), "End : " + wrapper.OperationName));
            }
            else
            {
                logger.Log(wrapper.Level, string.Format("[{0}]\t{1}", GetElapsedTimeNiceFormat(wrapper.Watch.Elapsed), wrapper.OperationName));
            }
        }

        /// <summary>
        /// Shows only the seconds and millisecond components, so 65.2 s prints as "5s 200ms";
        /// minutes and above are dropped.
        /// </summary>
        private static string GetElapsedTimeNiceFormat(TimeSpan elapsedTime)
        {
            return elapsedTime.Seconds + "s " + elapsedTime.Milliseconds + "ms";
        }

        private class StopwatchWrapper
        {
            public Stopwatch Watch { get; set; }

            public string OperationName { get; set; }

            public LogLevel Level { get; set; }

            public bool AddPrefix { get; set; }
        }
    }
}
