/*
 * Writes the saved currency count into the sibling text mesh on Start and each time Refresh is
 * called.
 */
using UnityEngine;

public class SetCurrentCurrencyText : MonoBehaviour
{
	void Start()
	{
		Refresh();
	}
	
	public void Refresh()
	{
		tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
		textMesh.text = PersistenceManager.Instance.GetInt("Currency").ToString();
		textMesh.Commit();
	}
}
