/// <summary>
/// The themes in ThemesConfig order. NextIndex and PrevIndex wrap round at both ends: with three
/// themes, NextIndex(2) is 0 and PrevIndex(0) is 2.
/// </summary>
public class ThemeChoices {
    private ThemeChoice[] choices;

    public ThemeChoices(ThemeChoice[] choices) {
        this.choices = choices;
    }

    public ThemeChoice Get(int index) {
        return choices[index];
    }

    public int NextIndex(int index) {
        return (index + 1) % choices.Length;
    }

    public int PrevIndex(int index) {
        return (index + choices.Length - 1) % choices.Length;
    }
}
