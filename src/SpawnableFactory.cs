/*
 * Base for factories that load a prefab from Resources by spawnable type and instantiate it under
 * a per-factory parent object. Before returning the new Spawnable, Create announces it through
 * OnSpawnableCreated.
 */
using System;
using UnityEngine;

public abstract class SpawnableFactory {

    private ConsumableEffectsManager consumableEffectsManager;

    protected GameObject spawnablesFather = null;

    /// <summary>
    /// The subclass override runs here, before any subclass constructor body, so each factory
    /// builds its own parent object when it is constructed.
    /// </summary>
    public SpawnableFactory(){
        InitializeSpawnablesFather ();   
    }

    public abstract void InitializeSpawnablesFather();

	public event EventHandler<OnSpawnableCreatedEventArgs> OnSpawnableCreated;
	public class OnSpawnableCreatedEventArgs : EventArgs {
		public Spawnable createdSpawnable;
		public OnSpawnableCreatedEventArgs (Spawnable v){
			createdSpawnable = v;
		}
	}

	public virtual Spawnable Create (Type tipoSpawnable) {
		GameObject original = (GameObject) Resources.Load(Constantes.RESOURCES_PATHS[tipoSpawnable]);
		GameObject spawnableObj = (GameObject) MonoBehaviour.Instantiate (original);
		spawnableObj.transform.parent = spawnablesFather.transform;
		
		Spawnable spawnableScript = spawnableObj.GetComponent<Spawnable> ();
		OnSpawnableCreated.Invoke (this, new OnSpawnableCreatedEventArgs (spawnableScript));

		return spawnableScript;
	}
}
