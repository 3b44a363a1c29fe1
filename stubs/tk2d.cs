// A plain stand-in for 2D Toolkit's camera and text mesh, a renderer that is not rebuilt here. A text
// mesh keeps what it shows apart from its text: Commit() is what shows the new text.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera Instance => FindObjectsOfType<tk2dCamera>()[0];

	public Rect ScreenExtents => new Rect { height = camera.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y };
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public string shownText { get; private set; }

	public void Commit()
	{
		shownText = text;
	}
}
