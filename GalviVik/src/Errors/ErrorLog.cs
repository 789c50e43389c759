using System;
using System.IO;

namespace GalviVik.Errors
{
    // Log File writer

    public class ErrorLog
    {
        // --------------------------------
        // Types and enums

        // ErrorType enum
        public enum Type
        {
            Error = 1,
            Warning,
            Hint,
            Message,
            Critical
        }

        // --------------------------------
        // Variables and Consts

        private static Boolean enable;    // controls whether messages get written
        static String log;            // the name of the file – should go in the Local Application           

        // --------------------------------
        // Methods

        // Static constructor is executed first and
        // only once because the class is accessed
        // through its static method
        static ErrorLog()
        {
            enable = true;
            log = "Log.txt";
        }

        // Static method that adds message to the file
        public static void AddMessage(Type messageType, String message)
        {
            if (!enable) return;
            File.AppendAllText(log, DateTime.Now + " " + messageType + ": " + message + Environment.NewLine);
        }
    }
}
