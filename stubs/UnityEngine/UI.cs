// Stand-in for Unity's UI module (UnityEngine.UI): the three widgets the game's scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text="";
		public Color color;
	}

	public class Image : Component
	{
		public Color color;
	}

	public class Slider : Component
	{
		public float maxValue=1;
		/// <summary>
		/// Unclamped here, while Unity's Slider clamps it.
		/// </summary>
		public float value;
	}
}
