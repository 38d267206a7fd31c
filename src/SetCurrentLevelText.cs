/*
 * On Start, shows the level label followed by the saved level plus one.
 */
using UnityEngine;

public class SetCurrentLevelText : MonoBehaviour
{
	void Start()
	{
		tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
		textMesh.text = Strings.LEVEL + " " + (PersistenceManager.Instance.GetInt("PlayerLevel")+1);
		textMesh.Commit();
	}
}
