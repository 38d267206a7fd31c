/*
 * Asset grouping an ordered array of speech assets into one dialog.
 */
using UnityEngine;


public class DialogScrObj : ScriptableObject
{
    public SpeechScrObj[] Speeches;
}
