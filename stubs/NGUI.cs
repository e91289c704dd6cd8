// Stand-in for the UI toolkit's widgets: a widget's size, a label's text and colour, and the drag
// behaviour that the game only switches on and off.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
}

public class UILabel : UIWidget
{
	public string text;
	public Color color;
}

public class UIDragObject : MonoBehaviour
{
}
