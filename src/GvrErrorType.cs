/// Error codes (negative) and warnings (positive) thrown by the SDK.
public enum GvrErrorType {
  /// <summary>
  /// None is zero; every other value here is positive.
  /// </summary>
  None = 0,

  ControllerCreateFailed = 2,

  NoFrameAavilable = 3, /// GvrControllerUpdate was not called

  NoEventAvailable = 1000000, /// No event was available when calling GvrPoll.
  NoPropertyAvailable = 1000001 /// Requested property not available
}
