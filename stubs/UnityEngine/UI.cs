// Stands in for Unity's UI components (UnityEngine.UI): an Image and a Text with their colour.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text = "";
	}
}
