using System.IO;
using System.Reflection;
using BepInEx;
using OtherLoader;
using UnityEngine;

[BepInPlugin("com.github.exampledev.header", "Header", "1.0.0.0")]
public partial class ZapperPlugin : BaseUnityPlugin
{
    public ZapperPlugin() { }
    private void Awake() => LoadAssets();

    /// <summary>
    /// BasePath is computed once per type load, from this plugin DLL's location, so assets are
    /// looked up beside it.
    /// </summary>
    static ZapperPlugin() => BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

    /// <summary>
    /// Assets register during Awake, before play starts, so the loader can include them.
    /// </summary>
    private void LoadAssets() => OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "ExampleDev.Zapper", "", "zapper", "", "");
}
