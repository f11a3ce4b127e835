// Small working replacement of the OtherLoader mod: it records the asset bundles that plugins
// register, by GUID, for the host's later loading step.
using System;
using System.Collections.Generic;
using System.IO;

namespace OtherLoader
{
	public class OtherLoader
	{
		public static Dictionary<string, List<string>> DirectLoads = new Dictionary<string, List<string>>();

		// Each of loadFirst, loadAny and loadLast names bundles in folderPath, comma-separated.
		public static void RegisterDirectLoad(string folderPath, string guid, string dependancies, string loadFirst, string loadAny, string loadLast)
		{
			List<string> paths = new List<string>();
			foreach(string name in (loadFirst + "," + loadAny + "," + loadLast).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string path = Path.Combine(folderPath, name.Trim());
				if(!File.Exists(path))
					throw new FileNotFoundException("Asset bundle not found", path);
				paths.Add(path);
			}
			if(!DirectLoads.ContainsKey(guid))
				DirectLoads[guid] = new List<string>();
			DirectLoads[guid].AddRange(paths);
		}
	}
}
