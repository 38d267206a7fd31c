using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of the enemies' projectiles, one list per prefab name, made by ProjectileFactory. A
/// projectile that reaches the battlefield end is re-raised through ProjectileReachedEnd and goes
/// back into the pool.
/// </summary>
public class ProjectilePool
{
	private const int DEFAULT_QUANTITY = 3;

	public static ProjectilePool Instance { get; private set; }

	static ProjectilePool()
	{
		Instance = new ProjectilePool();
	}

	public event EventHandler<Projectile.BattlefieldEndReachedEventArgs> ProjectileReachedEnd;

	private ProjectileFactory mFactory = new ProjectileFactory();

	private GameObject mPoolObject;
	private Dictionary<string, List<Projectile>> mPool_In = new Dictionary<string, List<Projectile>>();
	private List<Projectile> mPool_Out = new List<Projectile>();

	private Vector3 mPoolPosition = new Vector3(50, 0, 0);

	public ProjectilePool()
	{
		mPoolObject = new GameObject(GetType().ToString());
		GameObject.DontDestroyOnLoad(mPoolObject);
		mPoolObject.transform.position = mPoolPosition;

		foreach (string prefabName in new[] { Constantes.ProjectileNames.MISSILE_LAUNCHER_PROJECTILE, Constantes.ProjectileNames.BOSS_PROJECTILE })
		{
			mPool_In.Add(prefabName, new List<Projectile>());
			for (int i = DEFAULT_QUANTITY; i > 0; i--)
			{
				CreateAndIncPool(prefabName);
			}
		}
	}

	private void CreateAndIncPool(string prefabName)
	{
		Projectile projectile = mFactory.Create(prefabName);
		projectile.BattlefieldEndReached += HandleBattlefieldEndReached;
		projectile.ProjectileDestroyed += HandleProjectileDestroyed;
		Push(projectile);
	}

	private void Push(Projectile projectile)
	{
		projectile.transform.position = mPoolPosition;
		projectile.gameObject.SetActiveRecursively(false);
		projectile.transform.parent = mPoolObject.transform;

		mPool_In[projectile.PrefabName].Add(projectile);
		mPool_Out.Remove(projectile);
	}

	/// <summary>
	/// Hands out an active projectile of that prefab; the caller places it. The pool grows when
	/// all of that kind are out.
	/// </summary>
	public Projectile Acquire(string prefabName)
	{
		if (!mPool_In.ContainsKey(prefabName))
		{
			mPool_In.Add(prefabName, new List<Projectile>());
		}
		if (mPool_In[prefabName].Count == 0)
		{
			CreateAndIncPool(prefabName);
		}

		Projectile projectile = mPool_In[prefabName][0];
		mPool_In[prefabName].RemoveAt(0);
		mPool_Out.Add(projectile);

		projectile.gameObject.SetActiveRecursively(true);

		return projectile;
	}

	/// <summary>
	/// A match that ends takes its projectiles still in flight off the field.
	/// </summary>
	public void OnGameReset()
	{
		new List<Projectile>(mPool_Out).ForEach(Push);
	}

	private void HandleBattlefieldEndReached(object sender, Projectile.BattlefieldEndReachedEventArgs e)
	{
		if (ProjectileReachedEnd != null)
		{
			ProjectileReachedEnd(this, e);
		}
		Push(e.Projectile);
	}

	/// <summary>
	/// A destroyed projectile leaves the pool for good.
	/// </summary>
	private void HandleProjectileDestroyed(object sender, EventArgs e)
	{
		Projectile projectile = sender as Projectile;
		mPool_In[projectile.PrefabName].Remove(projectile);
		mPool_Out.Remove(projectile);
	}
}
