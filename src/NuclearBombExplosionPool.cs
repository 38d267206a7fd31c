/*
 * Recycles nuclear bomb explosion objects loaded from Resources, through a singleton built in the
 * static constructor. Idle objects wait inactive in mPool_In under a persistent holder at (50, 0,
 * 0). Pop moves one into mPool_Out, activates it and uses AsyncManager to schedule its return
 * after DEFAULT_LIFETIME seconds. Before taking one, Pop recalls a lone object that is still out,
 * so a new explosion reuses it instead of creating another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NuclearBombExplosionPool
{
	private const string DIR = "BombExplosions/NuclearBombExplosion";
	private const int DEFAULT_QUANTITY = 1;
	private const float DEFAULT_LIFETIME = 3f;
	//------------------------------------------------------------------------
	static NuclearBombExplosionPool()
	{
		Instance = new NuclearBombExplosionPool();
	}
	//------------------------------------------------------------------------
	private static NuclearBombExplosionPool mInstance;
	public static NuclearBombExplosionPool Instance 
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
	//------------------------------------------------------------------------
	private GameObject mPoolObject;
	private List<GameObject> mPool_In = new List<GameObject>();
	private List<GameObject> mPool_Out = new List<GameObject>();
	/// <summary>
	/// Maps each object to the counter value of its latest Pop, which the delayed return checks.
	/// </summary>
	private Dictionary<GameObject, int> mPopIds = new Dictionary<GameObject, int>();
	private int mPopCounter;
	//------------------------------------------------------------------------
	private Vector3 mPoolPosition = new Vector3(50f, 0, 0);
	//------------------------------------------------------------------------
	public NuclearBombExplosionPool()
	{
		mPoolObject = new GameObject(this.GetType().ToString());
		GameObject.DontDestroyOnLoad(mPoolObject);
		mPoolObject.transform.position = mPoolPosition;
		
		// Preloads DEFAULT_QUANTITY objects, here one, so the first Pop needs no Instantiate.
		for(int i = DEFAULT_QUANTITY; i > 0; --i)
		{
			CreateAndIncPool();
		}
	}
	//------------------------------------------------------------------------
	private void CreateAndIncPool()
	{
		GameObject bombExplosion = GameObject.Instantiate(Resources.Load(DIR)) as GameObject;
		Push(bombExplosion);
	}
	//------------------------------------------------------------------------
	private void Push(GameObject obj)
	{
		obj.transform.position = mPoolPosition;
		
		obj.SetActiveRecursively(false);
		
		obj.transform.parent = mPoolObject.transform;
		
		mPool_In.Add(obj);
		// Remove does nothing for a newly created object that was never out.
		mPool_Out.Remove(obj);
	}
	//------------------------------------------------------------------------
	public GameObject Pop()
	{
		if(mPool_Out.Count == 1)
		{
			Push (mPool_Out[0]);
		}
		
		if(mPool_In.Count == 0)
		{
			CreateAndIncPool();
		}

		GameObject temp = mPool_In[0];
		
		mPool_In.RemoveAt(0);
		mPool_Out.Add(temp);
		
		
		temp.SetActiveRecursively(true);
		
		int popId = ++mPopCounter;
		mPopIds[temp] = popId;
		
		// The timer fires even if the object was already recalled by a later Pop, so it only
		// pushes the instance when it is still out from this same Pop.
		AsyncManager.ExecuteAction(null, DEFAULT_LIFETIME, () => {
			// Example: a Pop at 0 s gives the object id 1, and a Pop at 1 s recalls and reissues
			// the same object as id 2. The timer at 3 s sees id 2 and does nothing, and the timer
			// at 4 s returns the object.
			if(mPool_Out.Contains(temp) && mPopIds[temp] == popId)
			{
				this.HandleObjectFinishedAction(temp, System.EventArgs.Empty);
			}
		});
		
		return temp;
	}
	//------------------------------------------------------------------------
	private void HandleObjectFinishedAction(object sender, EventArgs e)
	{
		Push(sender as GameObject);
	}
}
