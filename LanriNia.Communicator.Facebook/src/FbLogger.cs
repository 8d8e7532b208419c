/*
 * Static helpers that forward messages to a single Logger named "Facebook", created once with the
 * class, each at its matching level.
 */
using System;
using LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.Facebook
{
  public static class FbLogger
  {
    private static Logger _instance = new Logger("Facebook");

    /// <summary>
    /// Writes at Info level, exactly as Info does.
    /// </summary>
    public static void Log(string s)
    {
      _instance.Info(s);
    }

    public static void Debug(string s)
    {
      _instance.Debug(s);
    }

    public static void Info(string s)
    {
      _instance.Info(s);
    }

    public static void Warning(string s)
    {
      _instance.Warning(s);
    }

    public static void Error(string s)
    {
      _instance.Error(s);
    }

    public static void Error(Exception e)
    {
      // A null exception throws NullReferenceException here.
      _instance.Error(e.ToString());
    }

    public static void Error(string s, Exception e)
    {
      // Joins message and exception text, for example ("Upload failed", ex) gives "Upload failed
      // \n " followed by ex.ToString().
      _instance.Error(string.Format("{0} \n {1}", s, e));
    }

    public static void Critical(string s)
    {
      _instance.Critical(s);
    }

    public static void Log(LogLevel level, string s)
    {
      _instance.Log(level, s);
    }

  }
}
