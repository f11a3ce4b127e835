using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using BepInEx;
using Microsoft.Win32;
using UserXpLib;
using Zapper;

namespace Example
{
	// Does the hosts' part: Windows Media Center, regasm, and BepInEx with Unity.
	public class Program
	{
		public static void Main(string[] args)
		{
			if(args.Length == 1 && (args[0] == "register" || args[0] == "unregister"))
				Register(args[0] == "register");
			else if(args.Length == 1 && args[0] == "plugin")
				WakePlugin();
			else
				ReportStatus(args);
		}

		// As Media Center: one status change for each TAG=VALUE argument.
		private static void ReportStatus(string[] args)
		{
			IMediaStatusSink sink = new ZapperMediaStatusSink();
			sink.Initialize();
			MediaStatusSession session = sink.CreateSession();
			foreach(string arg in args)
			{
				string[] tagAndValue = arg.Split(new[] { '=' }, 2);
				session.MediaStatusChange(new[] { tagAndValue[0] }, new[] { tagAndValue[1] });
			}
			session.Close();
		}

		// As regasm: the class's key and its Implemented Categories first, then the class's own function.
		private static void Register(bool register)
		{
			Type type = typeof(ZapperMediaStatusSink);
			string key = @"CLSID\" + type.GUID.ToString("B").ToUpper();
			if(register)
				Registry.ClassesRoot.CreateSubKey(key + @"\Implemented Categories").Close();

			Type function = register ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
			type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Single(m => m.IsDefined(function, false))
				.Invoke(null, new object[] { @"HKEY_CLASSES_ROOT\" + key });

			Console.WriteLine(key + @"\Implemented Categories:");
			foreach(string category in Registry.ClassesRoot.OpenSubKey(key + @"\Implemented Categories").GetSubKeyNames())
				Console.WriteLine("  " + category);
		}

		// As BepInEx and Unity: read the plugin's attribute, create the plugin and wake it.
		private static void WakePlugin()
		{
			BepInPlugin info = (BepInPlugin)Attribute.GetCustomAttribute(typeof(ZapperPlugin), typeof(BepInPlugin));
			Console.WriteLine("Plugin " + info.GUID + ", " + info.Name + " " + info.Version);

			ZapperPlugin plugin = new ZapperPlugin();
			typeof(ZapperPlugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);

			foreach(var bundles in OtherLoader.OtherLoader.DirectLoads)
				Console.WriteLine(bundles.Key + ": " + string.Join(", ", bundles.Value));
		}
	}
}
