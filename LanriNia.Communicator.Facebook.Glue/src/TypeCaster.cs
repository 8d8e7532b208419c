/*
 * Normalizes loosely typed field values into long, string, bool or Unix-second values. On a null
 * value, an unsupported type or a parse failure, it returns a default instead of throwing. It
 * writes the error to the optional Logger when one is set.
 */
using System;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal static class TypeCaster
    {
        /// <summary>
        /// When this is null, conversion errors are silently dropped.
        /// </summary>
        internal static ILogger Logger { get; set; }

        /// <summary>
        /// Unify 'field' values by making sure we always return a long type.
        /// This is necessary because the type of 'field' value being passed to
        /// us may not be consistent. 
        /// </summary>
        internal static long ParseFieldToLong(object field)
        {
            long result;
            if (field == null)
            {
                return 0L;
            }

            // Only boxed int and long are accepted here. Other numeric types such as short or
            // double fall through to the unsupported case and return 0.
            if ((field is long) || (field is int))
            {
                return Convert.ToInt64(field);
            }

            if (field is string)
            {
                try
                {
                    result = long.Parse((string)field);
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                    return 0L;
                }
                return result;
            }

            // Any other type, such as double, is logged as unsupported and yields 0.
            ShowException(new NotImplementedException());
            return 0L;
        }

        /// <summary>
        /// Unify 'field' values by making sure we always return a string type.
        /// This is necessary because the type of 'field' value being passed to
        /// us may not be consistent. 
        /// </summary>
        internal static string ParseFieldToString(object field)
        {
            if (field == null)
            {
                return string.Empty;
            }

            if ((field is long) || (field is int))
            {
                return field.ToString();
            }

            if (field is string)
            {
                return (string) field;
            }

            ShowException(new NotImplementedException());
            return string.Empty;
        }

        /// <summary>
        /// The string is parsed, converted to UTC and counted in whole seconds from 1970-01-01 UTC,
        /// with fractions truncated. For example, "1970-01-02T00:00:00Z" gives 86400. Non-string
        /// input, null included, logs an error and returns 0.
        /// </summary>
        internal static long ConvertTimestampToUnixLong(object timestamp)
        {
            long result;

            if (timestamp is string)
            {
                try
                {
                    var parsedTime = DateTime.Parse((string)timestamp);
                    var ts = parsedTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    result = (long)ts.TotalSeconds;
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                    return 0L;
                }

                return result;
            }

            ShowException(new NotImplementedException());
            return 0L;
        }

        internal static bool ParseFieldToBool(object p)
        {
            if(p is string)
            {
                string value = ((string)p).ToLower();
                // Only "false" and "0", in any letter case, give false. Every other string,
                // including the empty string, gives true.
                if(value == "false" || value == "0")
                { return false; }
                return true;
            }
            else if(p is Int64)
            {
                Int64 val = (Int64)p;
                return val != 0;
            }
            else
            {
                // A boxed Int32 or a null does not match the branches above, so the cast throws,
                // the error is logged, and the result is false.
                try
                { return (bool)p; }
                catch (Exception ex)
                { ShowException(ex); return false; }
            }
        }

        /// <summary>
        /// Writes the message, source and stack trace as three separate error entries.
        /// </summary>
        private static void ShowException(Exception ex)
        {
            if(Logger != null)
            {
                Logger.Error(ex.Message);
                Logger.Error(ex.Source);
                Logger.Error(ex.StackTrace);
            }
        }
    }
}
