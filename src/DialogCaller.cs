/*
 * Shows one dialog at a time on the dialog layer and holds later requests in a first in, first out
 * queue. Call opens a dialog at once when nothing is open; otherwise it queues the dialog unless
 * it is already shown or queued. Dismiss raises DialogDismissed, removes the layer, then either
 * empties the queue or opens its head through Call. Both events pass the layer object, dialog and
 * mode in the same argument type.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DialogCaller {

        public static DialogCaller Instance {get; private set;}
        private GameObject mCurrentlyOpenedLayer;
        private Enums.eDialogs mCurrentDialog;
        private Enums.eDialogModes mCurrentDialogMode;
        /// <summary>
        /// Pending requests in arrival order; each dialog appears at most once, keeping the mode of
        /// its first request.
        /// </summary>
        private List<KeyValuePair<Enums.eDialogs,Enums.eDialogModes>> mQueue = new List<KeyValuePair<Enums.eDialogs, Enums.eDialogModes>>();

        public event System.EventHandler<DialogDimissedEventArgs>DialogDismissed;
        public event System.EventHandler<DialogDimissedEventArgs>DialogCalled;

        /// <summary>
        /// Creates the one shared instance on first access to the type.
        /// </summary>
        static DialogCaller () {
                Instance = new DialogCaller();
        }

        public void Call(Enums.eDialogs dialog, Enums.eDialogModes dialogMode) {

                if(mCurrentlyOpenedLayer != null) {
                        // True marks the request as a duplicate to drop: with A open and B queued,
                        // Call(A) or Call(B) changes nothing, while Call(C) appends C.
                        bool shouldAdd = false;

                        if(mCurrentDialog == dialog) {
                                shouldAdd = true;
                        }

                        foreach(KeyValuePair<Enums.eDialogs, Enums.eDialogModes> p in mQueue) {
                                if(p.Key == dialog) {
                                        shouldAdd = true;
                                        break;
                                }
                        }

                        if(!shouldAdd) {
                                mQueue.Add(new KeyValuePair<Enums.eDialogs, Enums.eDialogModes>(dialog,dialogMode));
                        }

                } else {

                        // The second argument is true for every mode except Timed.
                        mCurrentlyOpenedLayer = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.DialogScreen, dialogMode != Enums.eDialogModes.Timed, new DialogDataPack(dialog, dialogMode));
                        mCurrentDialog = dialog;
                        mCurrentDialogMode = dialogMode;

                        if(DialogCalled != null) {
                                DialogCalled(this, new DialogDimissedEventArgs(mCurrentlyOpenedLayer, mCurrentDialog, mCurrentDialogMode));
                        }
                }
        }

        public void Dismiss(bool clearQueue) {

                // With nothing open this does nothing, and the queue is kept even when clearQueue
                // is true.
                if(mCurrentlyOpenedLayer != null) {
                        // Raised before the layer is removed, so handlers still receive the live
                        // layer object.
                        if(DialogDismissed != null) {
                                DialogDismissed(this, new DialogDimissedEventArgs(mCurrentlyOpenedLayer, mCurrentDialog, mCurrentDialogMode));
                        }

                        LayerManager.Instance.RemoveLayer(mCurrentlyOpenedLayer);
                        // Must be cleared before the Call below, or that Call would queue the next
                        // dialog again instead of opening it.
                        mCurrentlyOpenedLayer = null;

                        if(clearQueue) {
                                mQueue.Clear();
                        } else if(mQueue.Count > 0) {
                                KeyValuePair<Enums.eDialogs, Enums.eDialogModes> p = mQueue[0];
                                mQueue.RemoveAt(0);

                                Call(p.Key, p.Value);
                        }
                }
        }

        public class DialogDimissedEventArgs : EventArgs { 

                public GameObject DialogLayerObj { get; private set; }
                public Enums.eDialogs CurrentDialog { get; private set; }
                public Enums.eDialogModes CurrentDialogMode { get; private set; }

                public DialogDimissedEventArgs (GameObject dialogLayerObj, Enums.eDialogs dialog, Enums.eDialogModes dialogMode) {
                        DialogLayerObj = dialogLayerObj;
                        CurrentDialog = dialog;
                        CurrentDialogMode = dialogMode;
                }
        }
}
