/*
 * Keeps a set of Bomb instances, five made at start, under a root object off to the side. PopBomb
 * hands one out and forwards its OnActionFinished as BombActionFinished, and PushBomb takes it
 * back and unhooks it. ReconfigBombs applies new settings at once to idle bombs and defers them
 * for bombs in use or in limbo. CustomUpdate returns limbo bombs to the idle list after
 * LIMBO_TIME.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class BombPool
{
	private const float LIMBO_TIME = 1.0f;
	private const int DEFAULT_QUANTITY = 5;
	private GameObject mPoolObject;
	
	private static readonly Vector3 poolPosition = new Vector3(50,0,0);

	

	public event EventHandler<Bomb.OnBombActionFinishedEventArgs> BombActionFinished;
	
	private List<Bomb> mPool_In = new List<Bomb>(), mPool_Out = new List<Bomb>();
	private List<PoolLimboElement> mPool_Limbo = new List<PoolLimboElement>();
	
	private float mDamage, mFallTime, mRadius;
	List<Bomb> mToReconfig = new List<Bomb>();
	private IEnumerable<Func<ValueType, ValueType>> mAction;

	public BombPool ()
	{
		mPoolObject = new GameObject(base.ToString());
		mPoolObject.transform.position = poolPosition;
		
		Util.Repeat(DEFAULT_QUANTITY, () => CreateBombAndIncPool());
	}
	
	
	private void CreateBombAndIncPool ()
	{
		var bombGo = (GameObject)Resources.Load("Bomb");
        var bombGoInstance = (GameObject)GameObject.Instantiate(bombGo);
		var bomb = bombGoInstance.GetComponent<Bomb>(true);
		
		PushBomb(bomb, true);
	}
    
    /// <summary>
    /// Unsubscribing first means a bomb pushed without being popped still ends with no handler. A
    /// bomb that was out during the last ReconfigBombs receives the stored settings here.
    /// </summary>
    public void PushBomb(Bomb b, bool directlyIntoPool=false)
    {
		b.OnActionFinished -= HandleBombActionFinished;	
		b.transform.parent = mPoolObject.transform;
		b.transform.position = poolPosition;
		b.gameObject.SetActiveRecursively(false);
		mPool_In.Add(b);
		mPool_Out.Remove(b);
		
		if(mToReconfig.Contains(b))
		{
			b.ConfigBomb(mDamage, mFallTime, mRadius, mAction);
			mToReconfig.Remove(b);	
		}
	}
	
	/// <summary>
	/// Each limbo entry ages by deltaTime, and once it reaches one second its bomb is deactivated
	/// and listed as idle.
	/// </summary>
	public void CustomUpdate(float deltaTime)
	{
		for (int i = 0; i < mPool_Limbo.Count; i++) {
			mPool_Limbo.ElementAt(i).ElapsedTime += deltaTime;
			if(mPool_Limbo.ElementAt(i).ElapsedTime >= LIMBO_TIME)
			{
				Debug.Log("Bomba " + mPool_Limbo.ElementAt(i).Bomba.name + " entrou na poolin");
				mPool_Limbo.ElementAt(i).Bomba.gameObject.SetActiveRecursively(false);
				mPool_In.Add(mPool_Limbo.ElementAt(i).Bomba);
				mPool_Limbo.RemoveAt(i);
			}
		}
	}
	
	public void OnGameReset()
	{
		
	}

    /// <summary>
    /// The popped bomb is still inactive, and Bomb.Init is what switches it on. If the idle list is
    /// empty, a new bomb is made first.
    /// </summary>
    public Bomb PopBomb()
    {
        if (mPool_In.Count == 0)
        {
            Debug.LogWarning("Atualmente, a quantidade de bombas maxima é igual ao tamanho da pool. Entrar neste if, nesta situacao, é incorreto");
            CreateBombAndIncPool();
        }
        
        var popedBomb = mPool_In[0];
        
        mPool_In.RemoveAt(0);
        popedBomb.OnActionFinished += HandleBombActionFinished;
        mPool_Out.Add(popedBomb);

        return popedBomb;
    }

    /// <summary>
    /// Re-raises the event with the pool as sender and the bomb's args unchanged.
    /// </summary>
    private void HandleBombActionFinished(object sender, Bomb.OnBombActionFinishedEventArgs e)
    {
        BombActionFinished(this, e);
    }
    
    public void ReconfigBombs(float damage, float fallTime, float radius, IEnumerable<Func<ValueType, ValueType>> action)
    {
        mPool_In.ForEach(bomb =>
        {
			bomb.ConfigBomb(damage, fallTime, radius, action);
		});
		
		mToReconfig.Clear();
		
		mToReconfig.AddRange(mPool_Out);
		mToReconfig.AddRange(mPool_Limbo.Select(limboElement => limboElement.Bomba));
		
		mDamage = damage;
		mFallTime = fallTime;
		mRadius = radius;
		mAction = action;
    }
	
	private class PoolLimboElement {
		public Bomb Bomba;
		public float ElapsedTime;
		public PoolLimboElement(Bomb bomba, float elapsed) {
			Bomba = bomba;
			ElapsedTime = elapsed;
		}
	}
}
