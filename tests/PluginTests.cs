/*
 * Checks that waking ZapperPlugin registers its asset bundles with OtherLoader.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace Zapper.Tests
{
	public class PluginTests
	{
		[Fact]
		public void WakingThePluginRegistersBothBundlesBesideTheAssembly()
		{
			ZapperPlugin plugin = new ZapperPlugin();
			typeof(ZapperPlugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);

			string folder = Path.GetDirectoryName(typeof(ZapperPlugin).Assembly.Location);
			// Order matters: zapper, then bonk. RegisterDirectLoad throws if either file is
			// missing from this folder.
			Assert.Equal(new[] { Path.Combine(folder, "zapper"), Path.Combine(folder, "bonk") }, OtherLoader.OtherLoader.DirectLoads["ExampleAuthor.Zapper"]);
		}
	}
}
