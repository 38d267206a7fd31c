/*
 * Static relay that lets objects exchange game events without holding references to each other.
 * Each Handle method has the event-handler signature, so it can be attached to a publisher's event
 * or called directly. It re-raises the matching static event with the same sender and arguments.
 * Because the events are static, subscribers stay referenced until they unsubscribe.
 */
using System;
using UnityEngine;


public static class EventsCentral {

        public static event System.EventHandler<EventArgs> MiniBossOpened;
        public static event System.EventHandler<EventArgs> MiniBossClosed;

        public static event System.EventHandler<OnFireManager.OnFireStateChangedEventArgs> OnFireStateChanged;
        public static event System.EventHandler<ConsumablesManager.SpecialWeaponDetonatedEventArgs> SpecialWeaponDetonated;
        public static event System.EventHandler<ScoreManager.StreakResetEventArgs> StreakReset;
        public static event System.EventHandler<EventArgs> MissileLauncherOpened;
        public static event System.EventHandler<EventArgs> ReachedCriticalLife;

        /// <summary>
        /// The null check skips raising when there are no handlers, since invoking a null delegate
        /// would throw.
        /// </summary>
        public static void HandleMiniBossOpened (object sender, EventArgs e) {
                if (MiniBossOpened != null) {
                        MiniBossOpened (sender, e);
                }
        }

        public static void HandleMiniBossClosed (object sender, EventArgs e) {
                if (MiniBossClosed != null) {
                        MiniBossClosed (sender, e);
                }
        }

       /// <summary>
       /// Same relay pattern, typed to the fire-state argument class so subscribers get it without
       /// casting.
       /// </summary>
       public static void HandleOnFireStateChanged (object sender, OnFireManager.OnFireStateChangedEventArgs e) {
		if (OnFireStateChanged != null) {
			OnFireStateChanged (sender, (OnFireManager.OnFireStateChangedEventArgs) e);
		}
	}

	public static void HandleSpecialWeaponDetonated (object sender, ConsumablesManager.SpecialWeaponDetonatedEventArgs e) {
		if (SpecialWeaponDetonated != null) {
			SpecialWeaponDetonated (sender, (ConsumablesManager.SpecialWeaponDetonatedEventArgs) e);
		}
	}

	public static void HandleStreakReset (object sender, ScoreManager.StreakResetEventArgs e) {
		if (StreakReset != null) {
			StreakReset (sender, (ScoreManager.StreakResetEventArgs) e);
		}
	}

	public static void HandleMissileLauncherOpened(object sender, EventArgs e) {
		if (MissileLauncherOpened != null) {
			MissileLauncherOpened (sender, (EventArgs) e);
		}
	}

	public static void HandleReachedCriticalLife(object sender, EventArgs e){
		if (ReachedCriticalLife != null) {
			ReachedCriticalLife (sender, (EventArgs) e);
		}
	}

}
