/*
 * Keeps reusable StreakDisplay objects, loaded from Resources, under a root that survives scene
 * loads. Ten are made up front and parked inactive; Pop hands one out, and each display returns
 * itself through its finished event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StreakDisplayPool
{
    private const string DIR = "StreakDisplay";
    private const int DEFAULT_QUANTITY = 10;

    private GameObject mPoolObject;
    private List<GameObject> mPool_In = new List<GameObject>();
    private List<GameObject> mPool_Out = new List<GameObject>();
    private Vector3 mPoolPosition = new Vector3(50, 0, 0);
    private static StreakDisplayPool mInstance;

    static StreakDisplayPool()
    {
        Instance = new StreakDisplayPool();
    }

    public static StreakDisplayPool Instance
    {
        get { return mInstance; }
        private set { mInstance = value; }
    }

    public StreakDisplayPool()
    {
        mPoolObject = new GameObject(GetType().ToString());
        GameObject.DontDestroyOnLoad(mPoolObject);
        mPoolObject.transform.position = mPoolPosition;

        for (var i = DEFAULT_QUANTITY; i > 0; --i)
            CreateAndIncPool();
    }

    private void CreateAndIncPool()
    {
        GameObject obj = (GameObject) GameObject.Instantiate(Resources.Load(DIR));

        var behaviour = obj.GetComponent<StreakDisplayBehaviour>();
        behaviour.DisplayFinishedAction += HandleDisplayFinishedAction;
        Push(obj);
    }

    /// <summary>
    /// Also used for new objects, where removing from the out list finds nothing.
    /// </summary>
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
        // With ten out, the oldest is taken back even if still animating, so at most ten show at
        // once.
        if (mPool_Out.Count == DEFAULT_QUANTITY)
        {
            Push(mPool_Out[0]);
        }

        if (mPool_In.Count == 0)
        {
            CreateAndIncPool();
        }

        var obj = mPool_In[0];
        mPool_In.RemoveAt(0);
        mPool_Out.Add(obj);
        obj.SetActiveRecursively(true);

        return obj;
    }

    private void HandleDisplayFinishedAction(object sender, EventArgs e)
    {
        Push((sender as StreakDisplayBehaviour).gameObject);
    }
}
