using UnityEngine;

/// <summary>
/// A scrolled list of a layer: the object holding the items, whose position is where the view
/// begins. Move slides the items (its children) up or down; Store03 brings its first new purchase
/// into view with it.
/// </summary>
public class ScrollingArea : MonoBehaviour
{
	/// <summary>
	/// In world units; positive moves the items up.
	/// </summary>
	public void Move(float deltaY)
	{
		foreach (Transform item in transform)
		{
			item.position += new Vector3(0f, deltaY, 0f);
		}
	}
}
