/// <summary>
/// Main menu layer: goes to war (the pre-match, or straight to the match until the nuclear bomb is
/// unlocked), or opens the armory, the settings or the in-app store. Escape asks to quit.
/// </summary>
public class MainMenu : IInputReceivable
{
	void Start()
	{
		RegisterButtonAction("GoToWarButton", () => { }, () =>
		{
			LayerOpener.OpenPreMatch();
		});

		RegisterButtonAction("ArmoryButton", () => { }, () =>
		{
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
			// A full screen: the menu is out of view until the armory closes, and is destroyed
			// with the other hidden layers when the armory starts a match.
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Store01_Menu, true, null, true, true);
		});

		RegisterButtonAction("SettingsButton", () => { }, () =>
		{
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ButtonPress.ToString(), false, false, 0.9f, 1.1f);
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Settings, true, null, true, true);
		});

		RegisterButtonAction("MoreCoinsBtn", () => { }, () =>
		{
			LayerOpener.OpenInAppStore("MainMenu_MoreCurrencyBtn");
		});
	}

	public override bool OnEscapeKeyDown()
	{
		DefaultPopUpsCaller.CallQuitGame();
		return true;
	}
}
