/*
 * Keeps one persisted notification flag per store purchase index. The singleton loads the flags
 * once from PersistenceManager under "Notification_" plus the index. It can count set flags for a
 * single index, a group or all of them.
 */
using UnityEngine;
using System;
using System.Linq;

public class StoreNotification {
	public static StoreNotification Instance { get; private set; }
	
	private bool[] mNotificationsArray;
	
	static StoreNotification () {
		Instance = new StoreNotification();
	}
	
	public StoreNotification () {
		// The array length is the count Util.GetImplementing returns, and any nonzero stored int
		// reads as true.
		mNotificationsArray = new bool[Util.GetImplementing<StorePurchases.IStorePurchasable>(true).Count()];
		
		for (int i = 0; i < mNotificationsArray.Length; i++) {
			mNotificationsArray[i] = PersistenceManager.Instance.GetInt("Notification_" + i) == 0 ? false : true;
		}
	}
	
	/// <summary>
	/// Only flags whose value changes are written back, as 1 or 0.
	/// </summary>
	private void SetNotification(int[] purchaseIndexGroup, bool value) {
		
		foreach (var purchaseIndex in purchaseIndexGroup) {
			if(mNotificationsArray[purchaseIndex] != value)
			{
				mNotificationsArray[purchaseIndex] = value;
				PersistenceManager.Instance.SetInt("Notification_" + purchaseIndex, value?1:0);
			}
		}
	}
	
	public void Notificate(int purchaseIndex) {
		SetNotification(new int [] { purchaseIndex },true);
	}
	public void Notificate(int[] purchaseIndexGroup) {
		SetNotification(purchaseIndexGroup, true);
	}
	
	public void ClearNotification(int[] purchaseIndexGroup) {
		SetNotification(purchaseIndexGroup, false);
		
	}
	
	public void ClearNotification(int index) {
		SetNotification(new int[]{index}, false);
	}
	
	public int GetNotificationCount(int purchaseIndex) {
		return GetNotificationCount(new int [] { purchaseIndex });
	}
	
	/// <summary>
	/// Indexes are counted as given. For example, flags {true,false,true} with group {0,1,2,0} give
	/// 3, and an index outside the array throws.
	/// </summary>
	public int GetNotificationCount(int[] purchaseIndexGroup) {
		return purchaseIndexGroup.Where(index => mNotificationsArray[index]).Count();
	}
	
	public int GetNotificationCount()
	{
		return mNotificationsArray.Count(val => val == true);
	}
}
