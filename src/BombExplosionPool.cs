/*
 * Keeps reusable hit and miss explosion effects, two of each made at start under a persistent root
 * object parked off to the side. Pop hands out an idle effect and schedules its return after
 * BOMB_LIFETIME seconds through AsyncManager. Push parks it again and cancels any pending return.
 * At most DEFAULT_QUANTITY effects of a type are out at once, because Pop recycles the oldest one
 * first.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class BombExplosionPool {
	public enum ExplosionTypes { Miss, Hit }
	
	private const string BOMB_MISS_DIR = "BombExplosions/FumacaFailParticleSystem";
	private const string BOMB_HIT_DIR = "BombExplosions/ExplosaoParticleSystem";
	
	private const int DEFAULT_QUANTITY = 2;
	private const float BOMB_LIFETIME = 2.25f;
	
	private Dictionary<ExplosionTypes, List<GameObject>> mPool_In = new Dictionary<ExplosionTypes, List<GameObject>>();
	private Dictionary<ExplosionTypes, Dictionary<GameObject, Coroutine>> mPool_Out = new Dictionary<ExplosionTypes, Dictionary<GameObject, Coroutine>>();
	
	private GameObject mPoolObject;

	private Vector3 mPoolPosition = new Vector3(50f, 0, 0);

	public static BombExplosionPool Instance { get; private set; }
	
	/// <summary>
	/// The singleton is built in the static constructor, so the root object and effects are created
	/// on first use of the type.
	/// </summary>
	static BombExplosionPool () {
		Instance = new BombExplosionPool();
	}
	
	public BombExplosionPool() {
		mPoolObject = new GameObject(base.GetType().ToString());
		GameObject.DontDestroyOnLoad(mPoolObject);
		mPoolObject.transform.position = mPoolPosition;
		
		foreach (var value in Enum.GetValues(typeof(ExplosionTypes))) {
			RegisterParticle((ExplosionTypes)value, DEFAULT_QUANTITY);
		}
	}
	
	private void RegisterParticle(ExplosionTypes type, int quantity = DEFAULT_QUANTITY)
    {
		if(!mPool_In.ContainsKey(type))
        {
			mPool_In.Add(type, new List<GameObject>());
		}
		
		if(!mPool_Out.ContainsKey(type))
        {
			mPool_Out.Add(type, new Dictionary<GameObject, Coroutine>());
		}
		
		for(var i = quantity; i > 0; i--)
        {
			CreateAndIncPool(type);
		}
	}
	
	private void CreateAndIncPool(ExplosionTypes type) {
		GameObject explosionObj = null;
		
		switch (type) {
		case ExplosionTypes.Hit:
			explosionObj = GameObject.Instantiate(Resources.Load(BOMB_HIT_DIR)) as GameObject;
			break;
		
		case ExplosionTypes.Miss:
			explosionObj = GameObject.Instantiate(Resources.Load(BOMB_MISS_DIR)) as GameObject;
			explosionObj.transform.Rotate(90f,0,0);
			break;
		default:
			break;
		}
				
		explosionObj.transform.parent = mPoolObject.transform;		
		Push(type, explosionObj);
	}
	
	/// <summary>
	/// The miss emitter is switched off here and back on in Pop. Stopping the pending timer matters
	/// when Pop recycles an effect early, so that the old timer cannot push it again while it is
	/// back in use.
	/// </summary>
	private void Push(ExplosionTypes type, GameObject explosionObj) {
		explosionObj.transform.position = mPoolPosition;
		if(type == ExplosionTypes.Miss)
		{
			explosionObj.GetComponent<TkParticleSystem>().Emitter.Enabled = false;	
		}
		explosionObj.SetActiveRecursively(false);
		mPool_In[type].Add(explosionObj);

		if (mPool_Out.ContainsKey(type) && mPool_Out[type].ContainsKey(explosionObj) && mPool_Out[type][explosionObj] != null) {
			AsyncManager.Stop(mPool_Out[type][explosionObj]);
		}
		
		mPool_Out[type].Remove(explosionObj);
	}

	public GameObject Pop(ExplosionTypes type) {
		
		// For example, with two hit effects showing, a third Pop pushes the first one back early
		// and reuses it.
		if (mPool_Out[type].Count == DEFAULT_QUANTITY) {
			Push(type, mPool_Out[type].ElementAt(0).Key);
		}
		
		if (mPool_In[type].Count == 0) {
			CreateAndIncPool(type);
		}
		
		var temp = mPool_In[type][0];
		
		mPool_In[type].RemoveAt(0);
		// Copying compacts the entries so the new object is enumerated last, keeping oldest first.
		mPool_Out[type] = new Dictionary<GameObject, Coroutine>(mPool_Out[type]);
		mPool_Out[type].Add(temp, AsyncManager.ExecuteAction(null,BOMB_LIFETIME, ()=> Push(type, temp)));
		temp.SetActiveRecursively(true);
		
		if(type == ExplosionTypes.Miss)
		{
			temp.GetComponent<TkParticleSystem>().Emitter.Enabled = true;	
		}
		
		return temp;
	}
}
