// Stand-in for the engine's UI: Text.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		internal override string Show () => $"text \"{text?.Replace ("\n", "\\n")}\"" + (enabled ? "" : " hidden");
	}
}
