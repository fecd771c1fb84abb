// Stand-in for the engine's UI: Text, and the Button that the example's scenes wire.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		internal override string Show () => $"text \"{text?.Replace ("\n", "\\n")}\"" + (enabled ? "" : " hidden");
	}

	public class Button : Behaviour
	{
		public System.Action onClick;
	}
}
