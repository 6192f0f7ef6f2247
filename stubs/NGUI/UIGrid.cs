// Stand-in for NGUI (the UI library of the Unity game): UIGrid, which lays its children out in cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells per row (Horizontal) or per column (Vertical); 0 puts them all on one line.
	public int maxPerLine;
	// Inactive children take no cell.
	public bool hideInactive = true;
	// Lays the children out in the next Update.
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	// The children in their order: Horizontal fills rows of maxPerLine left to right, then goes a row
	// down (x = column * cellWidth, y = -row * cellHeight); Vertical fills columns top to bottom.
	// Each child keeps its z.
	public void Reposition()
	{
		int index = 0;
		foreach (Transform child in transform)
		{
			if (hideInactive && !child.gameObject.activeSelf) continue;
			int along = maxPerLine > 0 ? index % maxPerLine : index;
			int across = maxPerLine > 0 ? index / maxPerLine : 0;
			int column = arrangement == Arrangement.Horizontal ? along : across;
			int row = arrangement == Arrangement.Horizontal ? across : along;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, child.localPosition.z);
			index++;
		}
	}
}
