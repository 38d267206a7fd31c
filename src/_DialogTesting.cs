/*
 * On start, calls each eDialogs dialog through DialogCaller in NextOk mode.
 */
using UnityEngine;

public class _DialogTesting : MonoBehaviour {

	// Use this for initialization
	void Start () {
		foreach ( Enums.eDialogs dialog in System.Enum.GetValues(typeof(Enums.eDialogs))) {
			DialogCaller.Instance.Call(dialog, Enums.eDialogModes.NextOk);
		}
	}
}
