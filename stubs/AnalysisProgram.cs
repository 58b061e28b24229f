// Stand-in for the image-analysis program that the NormeNo interface service drives (a separate
// program in real use). It keeps named variables, the last frame it was given and the current
// program text; it analyses nothing, so variables change only through SetVariable. Loading a
// file it cannot read, or executing an empty program, gives an error text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Analysis
{
    public class AnalysisProgram
    {
        readonly List<string> _names = new List<string>();
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        Guid _frameFormat;
        Size _frameSize;
        byte[] _frame;
        DateTime _frameTimeStamp;
        string _source;

        /// <summary>
        /// The text of the current program.
        /// </summary>
        public string Source { get { return _source; } }

        /// <summary>
        /// The variables as name and value, in the order they were first set.
        /// </summary>
        public List<KeyValuePair<string, string>> Variables
        {
            get
            {
                List<KeyValuePair<string, string>> variables = new List<KeyValuePair<string, string>>();
                foreach (string name in _names) variables.Add(new KeyValuePair<string, string>(name, _values[name]));
                return variables;
            }
        }

        public void SetVariable(string name, string value)
        {
            if (!_values.ContainsKey(name)) _names.Add(name);
            _values[name] = value;
        }

        /// <summary>
        /// The variable's value, or null for a name never set.
        /// </summary>
        public string GetVariable(string name)
        {
            string value;
            return name != null && _values.TryGetValue(name, out value) ? value : null;
        }

        public void SetFrame(Guid format, Size size, byte[] pixels, DateTime timeStamp)
        {
            _frameFormat = format;
            _frameSize = size;
            _frame = pixels;
            _frameTimeStamp = timeStamp;
        }

        /// <summary>
        /// Reads the program file and makes it the current program; the error text, or "".
        /// </summary>
        public string LoadProgram(string filename)
        {
            string source;
            try
            {
                source = File.ReadAllText(filename);
            }
            catch (Exception ex)
            {
                return "Could not read program file '" + filename + "': " + ex.Message;
            }
            return Execute(source);
        }

        /// <summary>
        /// Makes the text the current program; the error text, or "".
        /// </summary>
        public string Execute(string source)
        {
            if (source == null || source.Trim().Length == 0) return "The program is empty";
            _source = source;
            return "";
        }
    }
}
