/*
 * Reuses magnetic bomb explosion objects loaded from a resource path, starting with one, and
 * returns each to the pool after DEFAULT_LIFETIME seconds through AsyncManager. Pooled objects are
 * inactive and parked at x = 50 under a holder object. The static constructor builds the
 * singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MagneticBombExplosionPool
{
	private const string DIR = "BombExplosions/MagneticBombExplosion";
	private const int DEFAULT_QUANTITY = 1;
	private const float DEFAULT_LIFETIME = 3f;
	
	private static MagneticBombExplosionPool mInstance;
	private GameObject mPoolObject;
	private List<GameObject> mPool_In = new List<GameObject>();
	private List<GameObject> mPool_Out = new List<GameObject>();
	private Dictionary<GameObject, int> mPopIds = new Dictionary<GameObject, int>();
	private int mPopCounter;
	private Vector3 mPoolPosition = new Vector3(50f, 0f, 0f);
	
	public MagneticBombExplosionPool()
	{
		mPoolObject = new GameObject(GetType().ToString());
		mPoolObject.transform.position = mPoolPosition;
		
		for (int i = DEFAULT_QUANTITY; i > 0; i--)
		{
			CreateAndIncPool();
		}
	}
	
	static MagneticBombExplosionPool()
	{
		Instance = new MagneticBombExplosionPool();
	}
	
	public static MagneticBombExplosionPool Instance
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
		Push(pooledVehicle);
	}
	
	private void Push(GameObject obj)
	{
		obj.transform.position = mPoolPosition;
		obj.SetActiveRecursively(false);
		obj.transform.parent = mPoolObject.transform;
		
		mPool_In.Add(obj);
		// Removing the object from the out list lets Push also reclaim objects; for a newly
		// created object the removal does nothing.
		mPool_Out.Remove(obj);
	}
	
	public GameObject Pop()
	{
		// When one object is already out, it is reclaimed first, so after each Pop exactly one
		// object is out.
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
		
		// A Pop at 0 s gets id 1, and a Pop at 1 s reclaims the same object with id 2. The first
		// timer fires at 3 s, sees id 2 and does nothing; the second fires at 4 s and returns the
		// object.
		int popId = ++mPopCounter;
		mPopIds[temp] = popId;
		
		// The timer pushes the object back only when it is still out from this same Pop, not
		// when a later Pop has reclaimed it.
		AsyncManager.ExecuteAction(null, DEFAULT_LIFETIME, () => {
			if(mPool_Out.Contains(temp) && mPopIds[temp] == popId)
			{
				HandleObjectFinishedAction(temp, EventArgs.Empty);
			}
		});
		
		return temp;
	}
	
	private void HandleObjectFinishedAction(object sender, EventArgs e)
	{
		Push(sender as GameObject);
	}
}
