/*
 * Reuses magnetic bomb objects loaded from a resource path, starting with one. Pop hands out an
 * active bomb, and the bomb returns to the pool when its behavior raises FinishedAction. Pop only
 * enables the object; the fall starts when Activate is called on its bomb component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MagneticBombPool
{
	private const string DIR = "MagneticBomb";
	private const int DEFAULT_QUANTITY = 1;
	
	private static MagneticBombPool mInstance;
	private GameObject mPoolObject;
	private List<GameObject> mPool_In = new List<GameObject>();
	private List<GameObject> mPool_Out = new List<GameObject>();
	private Vector3 mPoolPosition = new Vector3(50f, 0f, 0f);
	
	public MagneticBombPool()
	{
		mPoolObject = new GameObject(GetType().ToString());
		mPoolObject.transform.position = mPoolPosition;
		
		for (int i = DEFAULT_QUANTITY; i > 0; i--)
		{
			CreateAndIncPool();
		}
	}
	
	static MagneticBombPool()
	{
		Instance = new MagneticBombPool();
	}
	
	public static MagneticBombPool Instance
	{
		get
		{
			return mInstance;
		}
		private set
		{
			mInstance = value;
		}
	}
	
	private void CreateAndIncPool()
	{
		GameObject pooledVehicle = GameObject.Instantiate(Resources.Load(DIR)) as GameObject;
		// Subscribed once, when the object is created; since the object is reused, this single
		// handler returns it after every use.
		pooledVehicle.GetComponent<MagneticBombBehavior>().FinishedAction += HandleMagneticBombFinishedAction;
		Push(pooledVehicle);
	}
	
	private void Push(GameObject obj)
	{
		obj.transform.position = mPoolPosition;
		obj.SetActiveRecursively(false);
		obj.transform.parent = mPoolObject.transform;
		
		mPool_In.Add(obj);
		mPool_Out.Remove(obj);
	}
	
	public GameObject Pop()
	{
		// Reclaims the one outstanding bomb before handing out the next, so at most one bomb is
		// out at a time.
		if (mPool_Out.Count == 1)
		{
			Push(mPool_Out[0]);
		}
		
		if (mPool_In.Count == 0)
		{
			CreateAndIncPool();
		}
		
		GameObject temp = mPool_In[0];
		mPool_In.RemoveAt(0);
		mPool_Out.Add(temp);
		
		temp.SetActiveRecursively(true);
		
		return temp;
	}
	
	private void HandleMagneticBombFinishedAction(object sender, EventArgs e)
	{
		// Runs at the end of the bomb's impact step, after the explosion has started, and
		// deactivates the bomb.
		Push((sender as MagneticBombBehavior).gameObject);
	}
}
