/*
 * Stands in for Unity's UI Text component and its font styles; nothing is drawn, the host reads
 * the text.
 */
namespace UnityEngine
{
	public enum FontStyle { BoldAndItalic }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color;
		public FontStyle fontStyle;
	}
}
