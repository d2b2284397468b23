/// <summary>
/// Keyboard input modes: default text entry or numeric-only entry.
/// </summary>
public enum GvrKeyboardInputMode {
  DEFAULT = 0,
  NUMERIC = 1
}
