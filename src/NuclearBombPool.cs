/*
 * Recycles nuclear bomb objects loaded from the "NuclearBomb" resource, through a singleton built
 * in the static constructor, and keeps idle ones inactive under a persistent holder. Unlike the
 * explosion pool it has no timer: each object comes back when its NuclearBombBehavior raises
 * FinishedAction. Pop recalls a lone object still out before it takes one, and creates a new
 * object only when none is idle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NuclearBombPool
{
	private const string DIR = "NuclearBomb";
	private const int DEFAULT_QUANTITY = 1;
	//------------------------------------------------------------------------
	static NuclearBombPool()
	{
		Instance = new NuclearBombPool();
	}
	//------------------------------------------------------------------------
	private static NuclearBombPool mInstance;
	public static NuclearBombPool Instance 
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
	//------------------------------------------------------------------------
	private Vector3 mPoolPosition = new Vector3(50f, 0, 0);
	//------------------------------------------------------------------------
	public NuclearBombPool()
	{
		mPoolObject = new GameObject(this.GetType().ToString());
		GameObject.DontDestroyOnLoad(mPoolObject);
		mPoolObject.transform.position = mPoolPosition;
		
		for(int i = DEFAULT_QUANTITY; i > 0; --i)
		{
			CreateAndIncPool();
		}
	}
	//------------------------------------------------------------------------
	private void CreateAndIncPool()
	{
		GameObject nuclearBomb = GameObject.Instantiate(Resources.Load(DIR)) as GameObject;
		// The handler is attached once per object when it is created, so a recycled object keeps
		// it and needs no new subscription.
		nuclearBomb.GetComponent<NuclearBombBehavior>().FinishedAction += this.HandleNuclearBombFinishedAction;
		Push(nuclearBomb);
	}
	//------------------------------------------------------------------------
	private void Push(GameObject obj)
	{
		obj.transform.position = mPoolPosition;
		
		obj.SetActiveRecursively(false);
		
		obj.transform.parent = mPoolObject.transform;
		
		mPool_In.Add(obj);
		mPool_Out.Remove(obj);
	}
	//------------------------------------------------------------------------
	public GameObject Pop()
	{
		// When one object is out, it is deactivated, returned to mPool_In and then handed out
		// again by this same Pop.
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
		
		return temp;
	}
	//------------------------------------------------------------------------
	private void HandleNuclearBombFinishedAction(object sender, EventArgs e)
	{
		// The sender must be a NuclearBombBehavior; its game object, not the component, goes back
		// to the pool.
		Push((sender as NuclearBombBehavior).gameObject);
	}
}
