using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// plays an example scene on input lines, as a user types them
static class Scene
{
	public static string Play (string scene, string lines) => Program.Play (scene, new StringReader (lines));

	// what the play writes on the console
	public static string Log (string scene, string lines)
	{
		var log = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (log);
		try {
			Play (scene, lines);
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}
}
