/*
 * One entry of a tool's log: its text, its level and the file it is about. LogForm shows a list of
 * them, grouped by level.
 */
namespace Mitero.Library
{
    public class LogModel
    {
        public LogModel()
        {
        }

        public LogModel(string message, LogLevel level)
        {
            Message = message;
            MessageLevel = level;
        }

        public string Message { get; set; }

        public LogLevel MessageLevel { get; set; }

        public string FileName { get; set; }

        public Autodesk.Revit.DB.ElementId FailingElementId { get; set; }
    }
}
