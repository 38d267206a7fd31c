/*
 * Carries which dialog to show and in which mode, unpacked by DialogScreen.OnDataPackReceived.
 */
using UnityEngine;

public class DialogDataPack
{
    public Enums.eDialogs Dialog;
    public Enums.eDialogModes DialogMode;

    public DialogDataPack(Enums.eDialogs dialog, Enums.eDialogModes dialogMode)
    {
        Dialog = dialog;
        DialogMode = dialogMode;
    }
}
