// Stand-in for Unity's UI: Canvas, Text, Image, Outline, ScrollRect, a Button that sends its
// handler to a target by SendMessage as the scene's click wiring does, and a grid layout that
// gives each entry of a list its own place on screen.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Outline : Behaviour
	{
		public Color effectColor;
	}

	public class ScrollRect : Behaviour
	{
		public float verticalNormalizedPosition;
	}

	public class Button : Behaviour
	{
		public GameObject target;
		public string method;
		public object argument;
		public void Press() { target.SendMessage(method, argument); }
	}

	/// <summary>Lays children out in rows of `columns` cells of `cell` pixels, from the top left.</summary>
	public class GridLayoutGroup : Behaviour
	{
		public int columns = 1;
		public float cell = 100;

		public void Arrange()
		{
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).localPosition = new Vector3((i % columns - (columns - 1) / 2f) * cell, -(i / columns) * cell, 0);
		}
	}
}
