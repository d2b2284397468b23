/*
 * One carousel slot that shows a theme's preview image on its RawImage. It forwards activation and
 * theme data to its ThemeChoice. Its horizontal position is driven through XPos by the owning
 * ThemeSlots.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeSlot : MonoBehaviour {
    int index;
    private RectTransform rectTransform;
    private ThemeChoice themeChoice;

    /// <summary>
    /// Looks up the component once, on first use, and caches it for later position reads and
    /// writes.
    /// </summary>
    private RectTransform RectTransform {
        get {
            if (rectTransform == null) {
                rectTransform = GetComponent<RectTransform>();
            }
            return rectTransform;
        }
    }

    public int Index {
        get { return index; }
        set { index = value; }
    }

    public float XPos {
        get {
            return RectTransform.anchoredPosition.x;
        }
        set {
            // Writing x also forces anchored y to 0, so slots stay on one horizontal line.
            RectTransform.anchoredPosition = new Vector3(value, 0, 0);
        }
    }

    /// <summary>
    /// These delegate to the assigned theme, so they can only be read after SetThemeChoice.
    /// </summary>
    public int ThemeIndex {
        get { return themeChoice.Index; }
    }

    public string ThemeName {
        get { return themeChoice.ThemeName; }
    }

    public string DisplayName {
        get { return themeChoice.DisplayName; }
    }

    public void SetThemeChoice(ThemeChoice themeChoice) {
        this.themeChoice = themeChoice;
        Texture previewImage = themeChoice.PreviewImage;
        RawImage rawImage = GetComponent<RawImage>();
        rawImage.texture = previewImage;
        // SetParent keeps world scale, which can change local scale, so the scale is reset to 1
        // after parenting.
        RectTransform.localScale = new Vector3(1, 1, 1);
    }

    public void SetParent(ThemeSlots parent) {
        transform.SetParent(parent.transform);
    }

    public void Activate() {
        themeChoice.Activate();
    }

    public void Deactivate() {
        themeChoice.Deactivate();
    }
}
