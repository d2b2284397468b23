using UnityEngine;

/// <summary>
/// Home screen: builds one ThemeChoice per theme name, with the ThemeConfig and preview image at
/// the same place in their arrays, and hands them to the carousel. The BgSphere must have started
/// first, so a scene adds it before this.
/// </summary>
public class HomeScene : MonoBehaviour {
    [SerializeField]
    private ThemesConfig themesConfig;
    [SerializeField]
    private ThemeConfig[] themeConfigs;
    [SerializeField]
    private Texture[] previewImages;
    [SerializeField]
    private ThemeSlots themeSlots;
    [SerializeField]
    private BgSphere bgSphere;

    void Start() {
        string[] themeNames = themesConfig.ThemeNames;
        ThemeChoice[] choices = new ThemeChoice[themeNames.Length];
        for (int i = 0; i < themeNames.Length; i++) {
            choices[i] = new ThemeChoice(i, themeNames[i], themeConfigs[i], previewImages[i], bgSphere);
        }
        themeSlots.Initialize(new ThemeChoices(choices));
    }
}
