/// <summary>
/// Failure reasons a keyboard can report, starting from UNKNOWN at 0.
/// </summary>
public enum GvrKeyboardError {
  UNKNOWN = 0,
  SERVICE_NOT_CONNECTED = 1,
  NO_LOCALES_FOUND = 2,
  SDK_LOAD_FAILED = 3
}
