/*
 * Drives ZapperMediaStatusSink the way Media Center and regasm would, and checks Logging's output.
 * The constructor points the static Config at a fresh temp file, so each test reads only its own
 * log. Sessions come from a sink after Initialize, in the same order the host uses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using UserXpLib;
using Xunit;

namespace Zapper.Tests
{
	// Config and the log file are static and shared: the tests of this one class never run in parallel.
	public class MediaCenterTests
	{
		private readonly string log = Path.GetTempFileName();

		public MediaCenterTests()
		{
			Config.EnableLogging = true;
			Config.LogFile = log;
		}

		private static MediaStatusSession CreateSession()
		{
			IMediaStatusSink sink = new ZapperMediaStatusSink();
			sink.Initialize();
			return sink.CreateSession();
		}

		[Fact]
		public void ConfigIsReadFromZapperConfigBesideTheAssembly()
		{
			// These values come from the config file shipped beside the test assembly, not from
			// anything set here.
			Assert.Equal("/ch {c}", Config.CommandLineArgs);
			Assert.Equal("{c}", Config.ChannelPlaceholder);
		}

		[Fact]
		public void TrackNumberRunsTheProgramWithTheChannel()
		{
			string recorded = log + ".args";
			Config.Executable = log + ".sh";
			// The script writes to a .tmp file and then renames it, so the wait loop below never
			// reads a half-written file.
			File.WriteAllText(Config.Executable, "#!/bin/sh\necho \"$@\" > " + recorded + ".tmp && mv " + recorded + ".tmp " + recorded + "\n");
			Process.Start("chmod", "+x " + Config.Executable).WaitForExit();

			// The tag names differ in case, and only the track number's value, 5, is expected to
			// reach the program; the title's 7 must not.
			CreateSession().MediaStatusChange(new[] { "MSPROPTAG_Title", "msproptag_TRACKNUMBER" }, new[] { "7", "5" });

			// Waits up to 100 × 100 ms, about ten seconds, for the script to finish writing.
			for(int i = 0; i < 100 && !File.Exists(recorded); i++)
				Thread.Sleep(100);
			Assert.Equal("/ch 5\n", File.ReadAllText(recorded));
			Assert.Contains("Running: " + Config.Executable + " /ch 5", File.ReadAllText(log));
		}

		[Fact]
		public void ValueThatIsNoNumberIsLoggedAndRunsNothing()
		{
			CreateSession().MediaStatusChange(new[] { "MSPROPTAG_TrackNumber" }, new[] { "five" });

			string text = File.ReadAllText(log);
			Assert.Contains("five", text);
			Assert.Contains("FormatException", text);
			Assert.DoesNotContain("Running:", text);
		}

		// As regasm: the class's key with its Implemented Categories exists before registering.
		[Fact]
		public void RegisteringListsTheCategoryAndUnregisteringRemovesIt()
		{
			string key = @"CLSID\" + typeof(ZapperMediaStatusSink).GUID.ToString("B").ToUpper();
			Registry.ClassesRoot.CreateSubKey(key + @"\Implemented Categories").Close();

			// Mono's registry keeps key names in lower case.
			Assert.Contains("{FCB0C2A3-9747-4C95-9D02-820AFEDEF13F}", CategoriesAfter(typeof(ComRegisterFunctionAttribute), key), StringComparer.OrdinalIgnoreCase);
			// GetSubKeyNames is called on the Implemented Categories key, so unregistering must
			// remove only the category beneath it and leave that key in place.
			Assert.Empty(CategoriesAfter(typeof(ComUnregisterFunctionAttribute), key));
		}

		private static string[] CategoriesAfter(Type function, string key)
		{
			// Single throws unless exactly one static non-public method carries the given
			// attribute.
			MethodInfo method = typeof(ZapperMediaStatusSink).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Single(m => m.IsDefined(function, false));
			method.Invoke(null, new object[] { @"HKEY_CLASSES_ROOT\" + key });
			return Registry.ClassesRoot.OpenSubKey(key + @"\Implemented Categories").GetSubKeyNames();
		}

		[Fact]
		public void LogBytesWritesHexOnlyWhenLoggingIsOn()
		{
			Logging.LogBytes(true, new byte[] { 10, 255 });
			// 10 is written as 0xA and 255 as 0xFF, in upper case and without padding.
			Assert.Equal("-> 0xA 0xFF" + Environment.NewLine, File.ReadAllText(log));

			Config.EnableLogging = false;
			Config.LogFile = log + ".off";
			Logging.LogBytes(true, new byte[] { 10, 255 });
			// With logging off, nothing may create the new log file.
			Assert.False(File.Exists(Config.LogFile));
		}
	}
}
