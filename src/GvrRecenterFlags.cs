/// <summary>
/// Recenter option flags; only None (0) is defined here.
/// </summary>
public enum GvrRecenterFlags {
  None = 0
};
