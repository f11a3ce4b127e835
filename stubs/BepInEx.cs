// Plain stand-ins for the Unity engine's MonoBehaviour and the BepInEx plugin loader's plugin types.
using System;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}

namespace BepInEx
{
	public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
	{
	}

	// What a plugin says of itself, read by the loader.
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public string GUID;
		public string Name;
		public string Version;

		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
			this.Name = Name;
			this.Version = Version;
		}
	}
}
