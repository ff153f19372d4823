/*
 * Runs a scene from the command line: matches the first argument to a Scenes name ignoring case,
 * boots the Host, loads the scene and passes stdin and stdout to Host.Run. The return value gives
 * the outcome: 2 for an unknown name, 3 for a scene without a builder, 1 if booting or loading
 * throws, and 0 once input ends.
 */
using System;
using System.Linq;

namespace Example
{
	public static class Program
	{
		/// <summary>
		/// dotnet run --project example -- [Scene]: boots, loads the scene (default Menu) and reads
		/// commands from stdin.
		/// </summary>
		public static int Main(string[] args)
		{
			string sceneName = args.Length > 0 ? args[0] : nameof(Scenes.Menu);
			string match = Enum.GetNames(typeof(Scenes)).FirstOrDefault(n => string.Equals(n, sceneName, StringComparison.OrdinalIgnoreCase));
			if (match == null)
			{
				Console.WriteLine("unknown scene: " + sceneName + " (one of: " + string.Join(", ", Enum.GetNames(typeof(Scenes))) + ")");
				return 2;
			}
			Scenes scene = Enum.Parse<Scenes>(match);

			try
			{
				Host.Boot();
				if (!Host.HasBuilder(scene))
				{
					Console.WriteLine("the " + scene + " scene has no builder yet");
					return 3;
				}
				Host.Load(scene);
			}
			catch (Exception e)
			{
				Console.WriteLine("could not start the " + scene + " scene: " + e.GetType().Name + ": " + e.Message);
				return 1;
			}
			Host.Run(Console.In, Console.Out);
			return 0;
		}
	}
}
