/*
 * Exposes the world positions of its child objects as numbered columns, in child order, through a
 * static instance that Start sets; GetInstance returns null before Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColumnsInfo : MonoBehaviour
{
	private List<GameObject> columnsPositions;

	private static ColumnsInfo instance;
	
	public static ColumnsInfo GetInstance()
	{
		return instance;
	}
	
	public Vector3 GetColumnPosition(int columnIndex)
	{
		return columnsPositions[columnIndex].transform.position;
	}
	
	void Start()
	{
		instance = this;
		
		columnsPositions = new List<GameObject>();
		foreach (Transform child in transform)
		{	
			columnsPositions.Add(child.gameObject);
		}
	}
}
