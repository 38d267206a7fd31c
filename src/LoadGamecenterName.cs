/*
 * Writes the patent name for the stored PlayerLevel, a space and the user name from
 * GamecenterSafeBlockingCalls into this object's text mesh. This happens at Start and on each
 * UpdatePatentAndName call.
 */
using UnityEngine;

public class LoadGamecenterName : MonoBehaviour
{
	private tk2dTextMesh mTextMesh = null;
	
	private void Start()
	{
		mTextMesh = GetComponent<tk2dTextMesh>();
		UpdatePatentAndName();
	}
	
	public void UpdatePatentAndName()
	{
		string playerName = GamecenterSafeBlockingCalls.GetUserName();
		mTextMesh.text = Strings.PATENT_NAMES[PersistenceManager.Instance.GetInt("PlayerLevel")] + " " + playerName;
		mTextMesh.Commit();
	}
}
