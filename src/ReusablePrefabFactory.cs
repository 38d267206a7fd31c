using System;

using UnityEngine;

/// <summary>
/// Creates pooled prefab instances from Resources; the parameter must be the resource path as a
/// string.
/// </summary>
public class ReusablePrefabFactory : AbstractReusableFactory
{
    public override IReusable Create(object parameter)
    {
        return Create((string)parameter);
    }

    public ReusablePrefab Create(string name)
    {
        // Loads a shared (not instantiated) reference to the prefab
        GameObject prefab;
        // Throws when the path is missing or does not load as a GameObject.
        if ((prefab = Resources.Load(name) as GameObject) == null)
        {
            throw new ArgumentException("Prefab \"" + name + "\" not found in Resources", "name");
        }

        // Instantiates the prefab (a different reference)
        if ((prefab = UnityEngine.Object.Instantiate(prefab) as GameObject) == null)
        {
            throw new InvalidOperationException("Prefab \"" + name + "\" could not be instantiated");
        }

        // Makes sure its name is the same as in assets
        prefab.name = name;

        // Wraps in an instance of IReusable
        ReusablePrefab reusable = new ReusablePrefab(prefab);

        // Appends a MonoBehaviour, which will report back whenever it is removed
        ReusableWrapper wrapper = prefab.AddComponent<ReusableWrapper>();
        // Ties the GameObject's destruction to the pool, so destroyed instances drop out of it.
        wrapper.OnDestroyForwarder = reusable.Destroy;

        return reusable;
    }
}
