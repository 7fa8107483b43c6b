/*
 * A static front for one shared Logger: Init creates it once, and any call made before Init is
 * silently dropped.
 */
namespace Mitero.Library
{
    public class MiteroLog
    {
        private static Logger l;

        /// <summary>
        /// Later calls with another path are ignored; the first path stays.
        /// </summary>
        public static void Init(string filePath)
        {
            if (l == null)
            {
                l = new Logger(filePath);
            }
        }

        public static void Log(string msg)
        {
            if (l != null)
            {
                l.Log(msg);
            }
        }

        public static void Save()
        {
            if (l != null)
            {
                l.Save();
            }
        }

        /// <summary>
        /// The level prefix becomes part of the message text; every level goes through the same Log
        /// call.
        /// </summary>
        public static void LogWarn(string msg)
        {
            Log("WARNING: " + msg);
        }

        public static void LogInfo(string msg)
        {
            Log("INFO: " + msg);
        }

        public static void LogError(string msg)
        {
            Log("ERROR: " + msg);
        }
    }
}
