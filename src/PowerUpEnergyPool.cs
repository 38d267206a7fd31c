/*
 * Singleton pool of energy pickup objects loaded from the PowerUpEnergy resource. The static
 * constructor creates the instance, which builds a persistent parent object and ten pickups. Pop
 * hands out the first available pickup, activated, and creates one if none are left. Pickups come
 * back through their CompletelyAbsorbed or DestroyedOnFlight events, which Push handles by
 * deactivating them, parenting them under the pool object and parking them at mPoolPosition. Their
 * ReachedBar event is passed on as EnergyReachedBar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PowerUpEnergyPool
{
    #region Constants
    private const string DIR = "PowerUpEnergy";
    private const int DEFAULT_QUANTITY = 10;
    #endregion

    #region Variables
    private static PowerUpEnergyPool _instance;
    #endregion

    #region Properties
    public event EventHandler<EventArgs> EnergyReachedBar;
    #endregion

    #region Singleton
    public static PowerUpEnergyPool Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    private GameObject mPoolObject;
    private List<GameObject> mPool_In = new List<GameObject>(), mPool_Out = new List<GameObject>();
    private Vector3 mPoolPosition = new Vector3(50, 0, 0);

    public PowerUpEnergyPool()
    {
        mPoolObject = new GameObject(GetType().ToString());
        // Keeps the parent, and the pooled pickups parented under it, alive across scene loads.
        GameObject.DontDestroyOnLoad(mPoolObject);
        mPoolObject.transform.position = mPoolPosition;

        // Counts down from DEFAULT_QUANTITY, creating ten pickups.
        for (int i = DEFAULT_QUANTITY; i > 0; i--)
        {
            CreateAndIncPool();
        }
    }

    static PowerUpEnergyPool()
    {
        Instance = new PowerUpEnergyPool();
    }
    #endregion

    #region Methods
    #region Pool Methods
    private void CreateAndIncPool()
    {
        // The loaded prefab must carry a PowerUpEnergyBehavior, since its events are wired right
        // away.
        GameObject powUp = GameObject.Instantiate(Resources.Load(DIR)) as GameObject;
        powUp.GetComponent<PowerUpEnergyBehavior>().CompletelyAbsorbed += HandleCompletelyAbsorbed;
        powUp.GetComponent<PowerUpEnergyBehavior>().ReachedBar += HandleReachedBar;
        powUp.GetComponent<PowerUpEnergyBehavior>().DestroyedOnFlight += HandleDestroyedOnFlight;
        Push(powUp);

    }

    void HandleDestroyedOnFlight(object sender, EventArgs e)
    {
        Push((sender as PowerUpEnergyBehavior).gameObject);
    }

    void HandleCompletelyAbsorbed(object sender, EventArgs e)
    {
        Push((sender as PowerUpEnergyBehavior).gameObject);
    }

    void HandleReachedBar(object sender, EventArgs e)
    {
        if (this.EnergyReachedBar != null)
        {
            // Passes the pickup along as sender, so subscribers see which pickup arrived rather
            // than the pool.
            this.EnergyReachedBar(sender, e);
        }
    }

    private void Push(GameObject obj)
    {
        obj.transform.position = mPoolPosition;
        obj.SetActiveRecursively(false);
        obj.transform.parent = mPoolObject.transform;
        mPool_In.Add(obj);
        // Newly created objects are not in mPool_Out, so this removal does nothing for them.
        mPool_Out.Remove(obj);
    }

    public GameObject Pop()
    {
        if (mPool_In.Count == 0)
        {
            CreateAndIncPool();
        }
        GameObject s = mPool_In[0];
        mPool_In.RemoveAt(0);
        mPool_Out.Add(s);
        // Pooled objects are stored inactive and only reactivated here.
        s.SetActiveRecursively(true);
        return s;
    }
    #endregion

    public void OnGameReset()
    {
        
    }
    #endregion
}
