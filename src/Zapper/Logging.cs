/*
 * Appends values to the configured log file. It opens and closes the file on every call and writes
 * nothing while logging is disabled.
 */
using System.IO;

namespace Zapper
{
	public class Logging
	{

		public static void Log(object value)
		{
			if(Config.EnableLogging)
			{
				StreamWriter w = new StreamWriter(Config.LogFile, true);
				w.Write(value);
				w.Close();
			}
		}
	
		public static void LogLine(object value)
		{
			if(Config.EnableLogging)
			{
				StreamWriter w = new StreamWriter(Config.LogFile, true);
				w.WriteLine(value);
				w.Close();
			}
		}

		public static void LogBytes(bool send, byte[] data)
		{
			string dataStr;
            if (send)
            {
                dataStr = "->";
            }
            else
            {
                dataStr = "<-";
            }

            foreach (byte b in data)
            {
                // "X" gives uppercase hex with no padding, so received bytes {10, 255} log as "<-
                // 0xA 0xFF".
                dataStr = dataStr + " 0x" + b.ToString("X");                
            }

			LogLine(dataStr);
		}
	}
}
