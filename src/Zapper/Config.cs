/*
 * Loads the plugin's settings once, in a static constructor, from an XML file whose path is the
 * assembly location with ".dll" replaced by ".config". Other classes then read the public static
 * fields directly.
 */
using System;
using System.Xml;
using System.Reflection;

namespace Zapper
{
	public class Config
	{
		public static bool EnableLogging = true;
        public static string LogFile = @"C:\zapper.log";
        public static string Executable;
		public static string CommandLineArgs;
		public static string ChannelPlaceholder;

		static Config()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				string configFile = Assembly.GetExecutingAssembly().Location.Replace(".dll", ".config");
				doc.Load(configFile);

				// Only the exact value "1" turns logging on. A missing key makes SelectSingleNode
				// return null and throws, so fields assigned before it keep their loaded values
				// and later ones keep their initial values.
				EnableLogging		= doc.SelectSingleNode("/configuration/appSettings/add[@key='EnableLogging']").Attributes["value"].Value == "1";
				LogFile				= doc.SelectSingleNode("/configuration/appSettings/add[@key='LogFile']").Attributes["value"].Value;
				Executable 			= doc.SelectSingleNode("/configuration/appSettings/add[@key='Executable']").Attributes["value"].Value;
				CommandLineArgs		= doc.SelectSingleNode("/configuration/appSettings/add[@key='CommandLineArgs']").Attributes["value"].Value;
				ChannelPlaceholder	= doc.SelectSingleNode("/configuration/appSettings/add[@key='ChannelPlaceholder']").Attributes["value"].Value;
			}
			catch(Exception ex)
			{
				// Logging reads these fields as they stand at this point, so the field
				// initializers decide whether and where this failure is written.
				Logging.LogLine(ex);
			}
		}
	}
}
