using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

/// <summary>
/// Logging utility to write to log file at given level.
/// </summary>
public static class Logger
{
    public enum Level
    {
        Debug,
        Info,
        Warn,
        Error
    };

    private static string _exePath = string.Empty;
    public static Level LogLevel = Level.Error;
    
    /// <summary>
    /// Internal logging method. Format and write message to log and console. Not 
    /// thread safe.
    /// </summary>
    /// <param name="logMessage">The message to be written</param>
    /// <param name="level">the log level of the message to be written</param>
    private static void LogWrite(string logMessage, Level level)
    {
        // Enum order is the severity order, so with the default Error level only Error messages
        // are written.
        if (level < LogLevel)
        {
            return;
        }

        _exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        try {
            using (StreamWriter w = File.AppendText(_exePath + "\\" + "OfflineLicenseTool.log")) {
                // Frame 0 is this method and frame 1 the public level method, so frame 2 is the
                // caller whose class is logged; calling LogWrite from any other depth would name
                // the wrong class.
                String loggingClass = new StackTrace().GetFrame(2).GetMethod().DeclaringType?.FullName;

                String dateLogged = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                String logLine = level.ToString().ToUpper() + " - " + dateLogged + " - " + loggingClass + " - " + logMessage;
                w.WriteLine(logLine);
                Console.WriteLine(logLine);
            }
        }
        catch (Exception e) {
            Console.WriteLine(e);
        }
    }

    /// <summary>
    /// Debug level logging
    /// </summary>
    /// <param name="message">Message to log</param>
    public static void Debug(String message)
    {
        LogWrite(message, Level.Debug);
    }

    /// <summary>
    /// Info level logging
    /// </summary>
    /// <param name="message">Message to log</param>
    public static void Info(String message)
    {
        LogWrite(message, Level.Info);
    }

    /// <summary>
    /// Warn level logging
    /// </summary>
    /// <param name="message">Message to log</param>
    public static void Warn(String message)
    {
        LogWrite(message, Level.Warn);
    }
    /// <summary>
    /// Error level logging
    /// </summary>
    /// <param name="message">Message to log</param>
    public static void Error(String message)
    {
        LogWrite(message, Level.Error);
    }
}
