using UnityEngine;
using System.Collections.Generic;

public class CrateraDecalPool
{
	private const string DECAL_DIR = "CrateraDecal";
	private const int DEFAULT_QUANTITY = 10;
	
	public static CrateraDecalPool Instance { get; private set; }

	/// <summary>
	/// The pool object
	/// </summary>
	private GameObject mPoolObject;
	
	/// <summary>
	/// The pool list.
	/// </summary>
	private List<GameObject> mPool_In = new List<GameObject>();
	private List<GameObject> mPool_Out = new List<GameObject>();
	
	/// <summary>
	/// Decals waiting in the pool are parked at this off-field position.
	/// </summary>
	private Vector3 mPoolPosition = new Vector3(50, 0, 0);

	/// <summary>
	/// Initializes a new instance of the <see cref="CrateraDecalPool"/> class.
	/// </summary>
	public CrateraDecalPool()
	{
		//Here we create the pool parent
		mPoolObject = new GameObject(GetType().ToString());
		Object.DontDestroyOnLoad(mPoolObject);
		mPoolObject.transform.position = mPoolPosition;

		//We populate the pool until the DEFAULT_QUANTITY is reached
		for (int i = DEFAULT_QUANTITY; i > 0; i--)
		{
			CreateAndIncPool();
		}
	}

	/// <summary>
	/// The pool is created on first access to the class and lives across scene loads.
	/// </summary>
	static CrateraDecalPool()
	{
		Instance = new CrateraDecalPool();
	}

	/// <summary>
	/// Creates the and inc pool.
	/// </summary>
	private void CreateAndIncPool()
	{
		GameObject decalObject = Object.Instantiate(Resources.Load(DECAL_DIR)) as GameObject;
		decalObject.GetComponent<CrateraDecalBehaviour>().CrateraReachedBFEnd += HandleCrateraReachedBFEnd;

		Push(decalObject);
	}

	/// <summary>
	/// Pushes the specified decalObj back into the pool
	/// </summary>
	/// <param name="decalObj">Decal object.</param>
	private void Push(GameObject decalObj)
	{
		decalObj.transform.position = mPoolPosition;
		decalObj.SetActiveRecursively(false);
		decalObj.transform.parent = mPoolObject.transform;

		mPool_In.Add(decalObj);
		// Push is also called for decals that were never handed out. Removing an item that is
		// absent from the list is a harmless no-op.
		mPool_Out.Remove(decalObj);
	}

	/// <summary>
	/// Pops a decal from the pool
	/// </summary>
	/// <returns>The pop.</returns>
	public GameObject Pop()
	{
		// At most DEFAULT_QUANTITY (10) decals are out at once. Popping an 11th recycles the
		// oldest one that is out.
		if (mPool_Out.Count == DEFAULT_QUANTITY)
		{
			Push(mPool_Out[0]);
		}

		if (mPool_In.Count == 0)
		{
			// Growth is a fallback only. With the cap above and 10 decals created up front, the
			// pool normally already has one free.
			CreateAndIncPool();
		}

		GameObject decalObject = mPool_In[0];
		mPool_In.RemoveAt(0);

		mPool_Out.Add(decalObject);

		decalObject.SetActiveRecursively(true);

		return decalObject;
	}

	private void HandleCrateraReachedBFEnd(object sender, System.EventArgs e)
	{
		// The sender is assumed to be a CrateraDecalBehaviour, since only those are subscribed.
		Push((sender as CrateraDecalBehaviour).gameObject);
	}
}
