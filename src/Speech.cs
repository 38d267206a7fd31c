/// <summary>
/// A class to store all the information necessary for each dialogue of a character.
/// </summary>
public class Speech
{
    public Enums.eCharacters Character { get; private set; }
    public string Text { get; private set; }
    public Enums.eTutorialImages Image { get; private set; }

    public Enums.eCharacterEmotions CharacterEmotion { get; private set; }

    public Speech(Enums.eCharacters character, string text, Enums.eTutorialImages image = Enums.eTutorialImages.None)
    {
        this.Character = character;
        this.Text = text;
        this.Image = image;

        // Every line starts out Neutral, because the constructor takes no emotion and the setter
        // is private, so only code inside this class can change it.
        this.CharacterEmotion = Enums.eCharacterEmotions.Neutral;
    }


}
