using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image that cycles through a list of sprites, showing the first on Start and the next one on each
/// Trigger call.
/// </summary>
public class TriggeredIconImage : MonoBehaviour {
    [SerializeField]
    private Sprite[] icons;
    private int currentIndex;

    private Image image;

    // Use this for initialization
    void Start () {
        currentIndex = 0;
        image = GetComponent<Image>();
        if (icons.Length > 0) {
            image.sprite = icons[currentIndex];
        }
    }

    public void Trigger() {
        if (icons.Length > 0) {
            // Wraps around: with 3 icons, index 2 goes back to 0. An empty array changes nothing.
            currentIndex = (currentIndex + 1) % icons.Length;
            image.sprite = icons[currentIndex];
        }
    }
}
