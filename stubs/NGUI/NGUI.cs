// Stand-in for NGUI, the game's UI kit (its classes renamed NGUI* in this project): widgets are MonoBehaviours that
// keep the values the scripts set and read, and draw nothing. A click is SendMessage("OnClick") on the button's object.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Sends a message to a target object when its button is clicked.</summary>
public class NGUIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(null == target ? gameObject : target).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class NGUIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public virtual void MakePixelPerfect()
	{
	}
}

public class NGUILabel : NGUIWidget
{
	public string text = string.Empty;
	public NGUIFont font;
}

public class NGUISprite : NGUIWidget
{
	public string spriteName = string.Empty;
}

public class NGUIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class NGUICheckbox : MonoBehaviour
{
	public bool isChecked;
}

public class NGUISlider : MonoBehaviour
{
	public float sliderValue;
}

public class NGUIScrollBar : MonoBehaviour
{
	public float scrollValue;
}

public class NGUIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

/// <summary>Lays its active children out in rows of cells; when sorted, in the order of their names.</summary>
public class NGUIGrid : MonoBehaviour
{
	public bool repositionNow;
	public bool sorted;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;

	void LateUpdate()
	{
		if (false == repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform)
			children.Add(child);
		if (sorted)
			children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int index = 0;
		foreach (Transform child in children)
		{
			if (false == child.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? index % maxPerLine : index;
			int y = maxPerLine > 0 ? index / maxPerLine : 0;
			child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
			index++;
		}
	}
}

public class NGUIInput : MonoBehaviour
{
	public NGUILabel label;

	public string text
	{
		get { return null == label ? string.Empty : label.text; }
		set { if (null != label) label.text = value; }
	}
}

/// <summary>A font: every glyph is one unit wide and one unit high, at the font's size in pixels.</summary>
public class NGUIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	public int size = 16;

	/// <summary>Printed size in units of the font size: the longest line's length by the number of lines.</summary>
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbols)
	{
		string[] lines = (text ?? string.Empty).Split('\n');
		int longest = 0;
		foreach (string line in lines)
			if (line.Length > longest) longest = line.Length;
		return new Vector2(longest, lines.Length);
	}
}

/// <summary>The UI camera: a screen point hits the nearest active collider under it, looking along +z.</summary>
public class NGUICamera : MonoBehaviour
{
	public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
	{
		Ray ray = new Ray(new Vector3(inPos.x, inPos.y, -100000f), Vector3.forward);
		bool found = false;
		foreach (Collider c in Object.FindObjectsOfType<Collider>())
		{
			if (c.Raycast(ray, out RaycastHit h, float.MaxValue) && (false == found || h.distance < hit.distance))
			{
				hit = h;
				found = true;
			}
		}
		return found;
	}
}
