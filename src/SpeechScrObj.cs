/*
 * One line of dialogue: speaking character, emotion, text and a tutorial image value.
 */
using UnityEngine;

public class SpeechScrObj : ScriptableObject
{
	public Enums.eCharacters Character;
	public Enums.eCharacterEmotions CharacterEmotion;
	public string Text;
	public Enums.eTutorialImages Image;
}
