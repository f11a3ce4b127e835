using Microsoft.Win32;
using System.Runtime.InteropServices;

using UserXpLib;

namespace Zapper
{
	public class ZapperMediaStatusSink : MediaStatusSink, IMediaStatusSink
	{
		private MediaStatusSession session = null;

		#region IMediaStatusSink Members

		public MediaStatusSession CreateSession()
		{
			Logging.LogLine("ZapperMediaStatusSink.CreateSession()");
			// The session is the one built in Initialize, so this returns null if called before
			// Initialize.
			return session;
		}

		public void Initialize()
		{
			Logging.LogLine("ZapperMediaStatusSink.Initialize()");			
			session = new ZapperMediaStatusSession();
		}
		
		#endregion




		#region COM Registration Functions

		[ComRegisterFunction()]
		[ComVisible(false)]
		private static void RegisterFunction(string sKey)
		{
			// extract the guid of the class represented by the passed strSubKey
			string sKeyGuid = sKey.Remove(0, 18) + @"\Implemented Categories";

			// Add the Implemented Catergories key
			RegistryKey rkRoot = Registry.ClassesRoot.OpenSubKey(sKeyGuid, true);

			if (rkRoot != null)
			{
				// Listing this category under Implemented Categories is what registers the class
				// as a media-status component.
				rkRoot.CreateSubKey("{FCB0C2A3-9747-4C95-9D02-820AFEDEF13F}");
				rkRoot.Close();
			}
		}

		[ComUnregisterFunction()]
		[ComVisible(false)]
		private static void UnregisterFunction(string sKey)
		{
			// extract the guid of the class represented by the passed strSubKey
			string sKeyGuid = sKey.Remove(0, 18) + @"\Implemented Categories";

			// If guid is still here, remove it.
			RegistryKey rkRoot = Registry.ClassesRoot.OpenSubKey(sKeyGuid, true);

			if (rkRoot != null)
			{
				// Deletes the same category key that registration created.
				rkRoot.DeleteSubKey("{FCB0C2A3-9747-4C95-9D02-820AFEDEF13F}");
				rkRoot.Close();
			}		
		}
		#endregion
	}
}
