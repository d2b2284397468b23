/// Valid event types.
public enum GvrRecenterEventType {
  /// <summary>
  /// Zero is not a member, so default(GvrRecenterEventType) matches none of these names.
  /// </summary>
  Invalid = -1,  ///< Invalid event type.  Returned if no event is available.
  RecenterEventRestart =
      1,  ///< Recenter operation restarted, and userspace is requested to
  ///< update its center transform.
  RecenterEventAligned = 2  ///< Recenter operation has aligned, and
  ///< userspace is requested to update its center
  ///< transform.

};
