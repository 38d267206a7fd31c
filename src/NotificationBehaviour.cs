/*
 * Shows a store notification count on a text mesh and hides the whole object when the count is
 * zero.
 */
using UnityEngine;

public class NotificationBehaviour : MonoBehaviour {
	

	public GameObject NotificationNumberObj;
	
	public bool All;
	public bool Single;
	
	public int[] PurchasesIndexes = new int[]{};
	
	private tk2dTextMesh mNotificationText;
	private bool Awaken = false;
	
	private void Awake() {
		mNotificationText = NotificationNumberObj.GetComponent<tk2dTextMesh>();
		Awaken = true;
		CheckNotifications();
	}
	
	/// <summary>
	/// Before Awake, or when Single is set, it returns false and changes nothing. Otherwise it
	/// counts either all flags or only PurchasesIndexes. Once hidden, the object stays off until
	/// something else reactivates it.
	/// </summary>
	public bool CheckNotifications() {
		if (Awaken) {
			int notificationTotal = 0;
			if (!Single) {
				if(All)
					notificationTotal = StoreNotification.Instance.GetNotificationCount();
				else
					notificationTotal = StoreNotification.Instance.GetNotificationCount(PurchasesIndexes);
				
				if (notificationTotal > 0) {
					mNotificationText.text = notificationTotal.ToString();
					mNotificationText.Commit();
					return true;
				}
				else
				{
					gameObject.SetActiveRecursively(false);
					return false;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Shows the count for one index, which is 0 or 1, then clears that flag, so the next call for
	/// this index hides the object.
	/// </summary>
	public void SingleNotificateAndClear(int index) {
		int notificationTotal = StoreNotification.Instance.GetNotificationCount(index);
		if (notificationTotal > 0) {
			mNotificationText.text = notificationTotal.ToString();
			mNotificationText.Commit();
			StoreNotification.Instance.ClearNotification(index);
		}
		else
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
