/*
 * Receives media status changes as parallel arrays of tags and values. A track-number value is
 * treated as a channel: it is substituted into the configured argument template, and the
 * configured executable is launched through the shell.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

using UserXpLib;

namespace Zapper
{
	public class ZapperMediaStatusSession : MediaStatusSession, IMediaStatusSession
	{
		#region IMediaStatusSession Members

		public void MediaStatusChange(Array Tags, Array Properties)
		{
			try
			{
				for(int i = 0, count = Tags.Length; i < count; i++)
				{
					string tag = Tags.GetValue(i).ToString();
					if(tag.ToLower() == "MSPROPTAG_TrackNumber".ToLower())
					{
						Logging.LogLine(DateTime.Now);
						Logging.LogLine(Tags.GetValue(i));
						Logging.LogLine(Tags.GetValue(i).GetType().FullName);
						Logging.LogLine(Properties.GetValue(i));
						Logging.LogLine(Properties.GetValue(i).GetType().FullName);
						// A value that is not an integer throws here; the outer catch logs it and
						// skips any later tags in the same call.
						int channel = int.Parse(Properties.GetValue(i).ToString().Trim());
						ChangeChannel(channel);
					}
				}
			}
			catch(Exception ex)
			{
				Logging.LogLine(ex);
			}
		}

		public void Close()
		{
			Logging.LogLine("ZapperMediaStatusSession.Close");
		}

		#endregion


		private void ChangeChannel(int channel)
		{
			string args = Config.CommandLineArgs;
			// Every occurrence is replaced. For example, template "-c {ch}" with placeholder
			// "{ch}" and channel 5 gives "-c 5".
			args = args.Replace(Config.ChannelPlaceholder, channel.ToString());
			RunProgram(Config.Executable, args);
		}

		private void RunProgram(string executable, string args)
		{
			Logging.LogLine("Running: " + executable + " " + args);
			Process p = new Process();
			try
			{
				p.StartInfo.FileName = executable;
				p.StartInfo.Arguments = args;
				p.StartInfo.UseShellExecute = true;
				p.StartInfo.CreateNoWindow = true;
				p.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                p.Start();
			}
			catch(Exception ex)
			{
				Logging.LogLine(ex);
			}
			finally
			{
				// Disposing only releases this Process object's resources; a program that has
				// already started keeps running.
				p.Dispose();
			}
		}
	}
}
