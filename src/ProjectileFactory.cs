/*
 * Loads a prefab from Resources at Projectiles/ plus the given name, instantiates it, and records
 * that name on its Projectile component.
 */
using UnityEngine;

public class ProjectileFactory {

	private const string PROJECTILE_PATH = "Projectiles/";

	public virtual Projectile Create (string name) {
		GameObject original = (GameObject) Resources.Load(PROJECTILE_PATH+name);
		GameObject projectile = (GameObject) MonoBehaviour.Instantiate (original);
		projectile.GetComponent<Projectile> ().PrefabName = name;
		return Util.GetComponent<Projectile> (projectile);
	}
}
