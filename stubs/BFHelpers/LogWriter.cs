// Stand-in for the log library BFLogFactory: LogWriter writes each Debug or Error call as one
// line on standard error.
using System;
using System.Linq;

namespace BFLogFactory
{
    public class LogWriter
    {
        private readonly string name;

        public LogWriter(string name)
        {
            this.name = name;
        }

        public void Debug(params object[] values)
        {
            Write("DEBUG", values);
        }

        public void Error(params object[] values)
        {
            Write("ERROR", values);
        }

        private void Write(string level, object[] values)
        {
            string text = string.Join(" ", (values ?? new object[0]).Select(Format));
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}", DateTime.Now, name, level, text.Replace(Environment.NewLine, " "));
        }

        private static string Format(object value)
        {
            object[] array = value as object[];
            return array == null ? Convert.ToString(value) : "[" + string.Join(", ", array.Select(Format)) + "]";
        }
    }
}
