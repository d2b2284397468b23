/// <summary>
/// Headset event kinds, with Invalid = -1 marking that no event was read.
/// </summary>
public enum GvrEventType {
  Invalid = -1,
  Recenter = 1,
  SafetyRegionExit = 2,
  SafetyRegionEnter = 3
};
