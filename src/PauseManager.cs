/*
 * Controls pausing through Time.timeScale and is shared through a lazily created instance: 0
 * pauses, 1 resumes, and any scale within 0.001 of 0 counts as paused.
 */
using UnityEngine;

public class PauseManager {

    private static PauseManager instance;

    public static PauseManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PauseManager();
        }

        return instance;
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }

    public void InvertCurrentPauseState()
    {
        if (IsGamePaused())
        {
            ResumeGame();
        }
        else
        {
            PauseGame();
        }
    }

    public bool IsGamePaused()
    {
        return Util.Aproximate(Time.timeScale, 0f, 0.001f);
    }

    /// <summary>
    /// Toggles rather than always pausing, so on a game that is already paused it resumes, yet it
    /// still pushes the Pause layer.
    /// </summary>
    public void OpenPauseScreen() {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
        GetInstance().InvertCurrentPauseState();

        LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Pause, true, null, false, true);
    }
}
