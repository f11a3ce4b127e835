/*
 * A BepInEx plugin that, on Awake, registers its own folder with OtherLoader for direct loading,
 * once naming "zapper" and once "bonk".
 */
using BepInEx;
using OtherLoader;
using System.IO;
using System.Reflection;
using UnityEngine;

[BepInPlugin("ExampleAuthor.Zapper", "Zapper", "1.00")]
public partial class ZapperPlugin : BaseUnityPlugin
{
	private static string BasePath;

	public ZapperPlugin() { }

	/// <summary>
	/// Runs before any instance exists, so BasePath is set before Awake registers assets.
	/// </summary>
	static ZapperPlugin() =>
		BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

	private void Awake() =>
		LoadAssets();

	private void LoadAssets()
	{
		OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "ExampleAuthor.Zapper", "", "zapper", "", "");
		OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "ExampleAuthor.Zapper", "", "bonk", "", "");
	}
}
