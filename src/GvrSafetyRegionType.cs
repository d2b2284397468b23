/// Safety region types.
public enum GvrSafetyRegionType {
  /// <summary>
  /// None is zero, so an unset value means the region is disabled.
  /// </summary>
  None =
      0,  ///< Indicates safety region is disabled. Safety stripes will not be shown.
  Cylinder = 1  ///< Indicates region defined as a vertical cylinder around user.
}
