// Stand-in for the NGUI widgets the game uses: a label's text, a scroll bar's value, and a grid
// that stacks its active children in a column.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIScrollBar : MonoBehaviour
{
	/// <summary>0..1.</summary>
	public float value;
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;

	/// <summary>The i-th active child goes to local (0, -i * cellHeight, 0).</summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
			if (child && child.gameObject.activeSelf)
				child.localPosition = new Vector3(0, -i++ * cellHeight, 0);
	}
}
