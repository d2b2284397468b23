/*
 * Horizontal theme carousel that keeps five ThemeSlot objects in an array, with the selected theme
 * in the centre slot. Initialize fills the slots around a starting theme. After that, Update moves
 * them in one of two ways: a timed slide started by SlideLeft or SlideRight, or a mouse drag that
 * snaps back when released. When a move crosses to a neighbour, ShiftLeft or ShiftRight reorders
 * the array. It destroys the slot that leaves one end and creates a new one at the other, so slot
 * i always ends at home position IndexToPositionX(i).
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeSlots : MonoBehaviour {
    public static int Size { get { return size; } }
    private const int size = 5;
    private const int centerIndex = 2;

    [SerializeField]
    private HomeScene homeScene;
    [SerializeField]
    private RectTransform baseRect;
    [SerializeField]
    private Text openButtonLabel;
    [SerializeField]
    private GameObject openButton;
    [SerializeField]
    private GameObject themeSlotPrefab;

    private ThemeChoices themeChoices;

    [SerializeField]
    private float timeToSlide = 0.2f;
    [SerializeField]
    private float timeToFinishSwipe = 0.05f;

    private bool isSwiping;
    private bool isFinishingSwipe;
    private bool isSliding;
    private ThemeSlot[] slots = new ThemeSlot[size];
    private int direction;
    private float slideRate;

    private bool isLastInputFree;
    private float beforeXInput;
    private float currentXInput;
    private float correctRate;
    private float beforeOffset;
    private float xInputScale;

    /// <summary>
    /// Distance between neighbouring slot centres; slot i rests at 1920 * (i - 2), so the five
    /// homes run from -3840 to 3840.
    /// </summary>
    private float slotSpace = 1920f;
    public float SlotSpace { get { return slotSpace; } }

    public string SelectedThemeName {
        get {
            return slots[centerIndex].ThemeName;
        }
    }

    public void Initialize(ThemeChoices themeChoices) {
        Initialize(themeChoices, 0);
    }

    public void Initialize(ThemeChoices themeChoices, int initialIndex) {
        // Ratio of the base rect's width to the screen width, used to turn mouse pixel deltas into
        // anchored-position units.
        xInputScale = InputUtility.CalcInputScale(baseRect).x;
        this.themeChoices = themeChoices;
        int index = initialIndex;
        // Steps back twice from the initial theme so that, after filling forward, the initial
        // theme lands in slot 2. For initial index 5 the slots hold themes 3, 4, 5, 6, 7, if the
        // choices step by one.
        for (int i = centerIndex; i > 0; i--) {
            index = themeChoices.PrevIndex(index);
        }
        for (int i = 0; i < size; i++) {
            ThemeChoice themeChoice = themeChoices.Get(index);
            GenerateSlot(i, themeChoice);
            index = themeChoices.NextIndex(index);
        }
        ThemeChoice initialTheme = themeChoices.Get(initialIndex);
        initialTheme.Activate();
        openButtonLabel.text = initialTheme.DisplayName;
    }

    /// <summary>
    /// Direction 1 moves each slot toward index i + 1, so the previous theme reaches the centre. A
    /// call made while a slide is running is ignored.
    /// </summary>
    public void SlideLeft() {
        if (isSliding == false) {
            isSliding = true;
            direction = 1;
            slideRate = 0;
        }
    }

    public void SlideRight() {
        if (isSliding == false) {
            isSliding = true;
            direction = -1;
            slideRate = 0;
        }
    }

    void Update() {
        // The branches are checked in priority order: timed slide, snap-back, drag, release. A
        // slide request made during a snap-back waits until isSwiping clears, and drags are
        // ignored while a slide runs.
        if (isSwiping == false && isSliding) {
            // Advances by the fraction of timeToSlide that has passed; at 60 fps with 0.2 s this
            // is about 0.083 per frame, finishing in about 12 frames.
            slideRate += Time.deltaTime / timeToSlide;
            for (int i = 0; i < size; i++) {
                int beforeIndex = i;
                int afterIndex = i + direction;
                // The edge slot with no destination index stays put; the shift at the end destroys
                // it and regenerates that end.
                if (afterIndex < 0 || afterIndex >= size) {
                    continue;
                }
                Slide(beforeIndex, afterIndex, slideRate);
            }
            if (slideRate >= 1) {
                FinishSliding();
            }
        } else if (isFinishingSwipe) {
            correctRate += Time.deltaTime / timeToFinishSwipe;
            // All slots are placed at home plus one shared offset, which clears any drift from
            // dragging, and the offset shrinks to 0 over timeToFinishSwipe.
            float offset = Mathf.Lerp(beforeOffset, 0, correctRate);
            for (int i = 0; i < size; i++) {
                slots[i].XPos = IndexToPositionX(i) + offset;
            }
            if (correctRate >= 1.0f) {
                isFinishingSwipe = false;
                isSwiping = false;
            }
        } else if (InputUtility.IsSwiping()) {
            if (!isSwiping) {
                // スワイプ開始時
                beforeXInput = InputUtility.GetInputPosition().x;
                isSwiping = true;
            } else {
                currentXInput = InputUtility.GetInputPosition().x;
                float diff = currentXInput - beforeXInput;
                for (int i = 0; i < size; i++) {
                    // Every slot moves by the same scaled delta, so their spacing is kept during a
                    // drag.
                    slots[i].XPos += diff * xInputScale;
                }
                beforeXInput = InputUtility.GetInputPosition().x;
            }
        } else if (isSwiping && !InputUtility.IsSwiping()) {
            // The centre slot's distance from 0 decides the outcome; it must pass a quarter of the
            // slot spacing (480) to change theme.
            float offset = slots[centerIndex].XPos;
            float threshold = slotSpace / 4;
            if (offset > threshold) {
                ShiftLeft();
                // After ShiftLeft, every kept slot is off its new home by offset - 1920. The new
                // slot 0 is moved by the same amount so all five line up. For offset 600 each slot
                // sits 1320 left of home, and the snap-back starts from -1320.
                slots[0].XPos += offset - slotSpace;
            } else if (offset < -threshold) {
                ShiftRight();
                slots[size - 1].XPos += offset + slotSpace;
            }
            isFinishingSwipe = true;
            correctRate = 0;
            // Read after any shift, so it holds the new centre slot's deviation; with no shift it
            // is the raw drag offset.
            beforeOffset = slots[centerIndex].XPos;
        }
    }

    /// <summary>
    /// Parents the new slot before assigning its theme so the scale reset in SetThemeChoice is
    /// applied after parenting, then places it at its home position.
    /// </summary>
    private void GenerateSlot(int index, ThemeChoice themeChoice) {
        GameObject slotObject = Instantiate(themeSlotPrefab);
        ThemeSlot slot = slotObject.GetComponent<ThemeSlot>();
        slot.Index = index;
        slot.SetParent(this);
        slot.SetThemeChoice(themeChoice);
        slots[index] = slot;
        slot.XPos = IndexToPositionX(index);
    }

    private float IndexToPositionX(int index) {
        return slotSpace * (index - centerIndex);
    }

    private void Slide(int beforeIndex, int afterIndex, float rate) {
        float beforePos = IndexToPositionX(beforeIndex);
        float afterPos = IndexToPositionX(afterIndex);
        slots[beforeIndex].XPos = Mathf.Lerp(beforePos, afterPos, rate);
    }

    private void FinishSliding() {
        // Direction 1 (SlideLeft) brings in the previous theme through ShiftLeft; direction -1
        // brings in the next one.
        if (direction > 0) {
            ShiftLeft();
        } else if (direction < 0) {
            ShiftRight();
        }
        direction = 0;
        isSliding = false;
        openButton.SetActive(true);
    }

    private void ShiftLeft() {
        // Deactivates the old centre before the array moves, while it is still at centreIndex.
        slots[centerIndex].Deactivate();
        Destroy(slots[size - 1].gameObject);
        // Computed from slot 0 before the array shifts, so the new slot 0 gets the theme just
        // before the old leftmost one.
        int index = themeChoices.PrevIndex(slots[0].ThemeIndex);
        // Copies from the high end down so each element is moved before its source is overwritten.
        for (int i = size - 2; i >= 0; i--) {
            slots[i + 1] = slots[i];
            slots[i + 1].Index = (i + 1);
        }
        GenerateSlot(0, themeChoices.Get(index));
        slots[centerIndex].Activate();
        openButtonLabel.text = slots[centerIndex].DisplayName;
    }

    private void ShiftRight() {
        slots[centerIndex].Deactivate();
        Destroy(slots[0].gameObject);
        // Mirrors ShiftLeft: the new last slot gets the theme after the old rightmost one, and the
        // copy runs low to high so nothing is overwritten early.
        int index = themeChoices.NextIndex(slots[size - 1].ThemeIndex);
        for (int i = 1; i < size; i++) {
            slots[i - 1] = slots[i];
            slots[i - 1].Index = (i - 1);
        }
        GenerateSlot(size - 1, themeChoices.Get(index));
        slots[centerIndex].Activate();
        openButtonLabel.text = slots[centerIndex].DisplayName;
    }
}
