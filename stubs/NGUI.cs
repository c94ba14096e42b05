// Stand-in for the NGUI widgets that the scripts call (UISprite, UILabel, UIEventListener,
// UIScrollView, UIPanel, UIAtlas): plain holders of what they show, written for this project.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public int height;
	public float alpha = 1;
	public UIAtlas atlas;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIEventListener : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
	public Vector4 baseClipRegion;
}

/// <summary>A list that can be dragged; dragAmount is where it stands, from 0 (its start) to 1.</summary>
public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount;
	public void ResetPosition() { dragAmount = Vector2.zero; }
	public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(x, y); }
}
