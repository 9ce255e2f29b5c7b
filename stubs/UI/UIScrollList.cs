// Stand-in for the UI kit's UIScrollList: a column of items under the list, one below another.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
	private readonly List<GameObject> m_items = new List<GameObject>();

	public float itemSpacing = 1f;

	public void ClearList(bool destroy)
	{
		foreach (GameObject item in m_items)
		{
			if (destroy)
				Destroy(item);
			else
				item.transform.parent = null;
		}
		m_items.Clear();
	}

	public void AddItem(GameObject item)
	{
		item.transform.parent = transform;
		m_items.Add(item);
	}

	public void PositionItems()
	{
		for (int i = 0; i < m_items.Count; i++)
			m_items[i].transform.localPosition = new Vector3(0f, -i * itemSpacing, 0f);
	}
}
