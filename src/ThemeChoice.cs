using UnityEngine;

/// <summary>
/// One theme of the home carousel: its place in ThemesConfig.ThemeNames, its settings and its
/// preview image. Activate shows it on the home scene's background sphere.
/// </summary>
public class ThemeChoice {
    private int index;
    private string themeName;
    private ThemeConfig themeConfig;
    private Texture previewImage;
    private BgSphere bgSphere;

    public ThemeChoice(int index, string themeName, ThemeConfig themeConfig, Texture previewImage, BgSphere bgSphere) {
        this.index = index;
        this.themeName = themeName;
        this.themeConfig = themeConfig;
        this.previewImage = previewImage;
        this.bgSphere = bgSphere;
    }

    public int Index {
        get { return index; }
    }

    public string ThemeName {
        get { return themeName; }
    }

    public string DisplayName {
        get { return themeConfig.DisplayName; }
    }

    public Texture PreviewImage {
        get { return previewImage; }
    }

    public void Activate() {
        bgSphere.gameObject.SetActive(true);
        bgSphere.SetTexture(previewImage);
        bgSphere.SetRotation(themeConfig.PreviewSceneRotation);
    }

    public void Deactivate() {
        bgSphere.gameObject.SetActive(false);
    }
}
