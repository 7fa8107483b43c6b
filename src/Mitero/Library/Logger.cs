/*
 * A file logger: lines are kept in memory with their time and appended to the file on Save.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Mitero.Library
{
    public class Logger
    {
        private readonly string _path;
        private readonly List<string> _lines = new List<string>();

        public Logger(string path)
        {
            _path = path;
        }

        public void Log(string msg)
        {
            lock (_lines)
            {
                _lines.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, msg));
            }
        }

        public void Save()
        {
            lock (_lines)
            {
                File.AppendAllLines(_path, _lines);
                _lines.Clear();
            }
        }
    }
}
