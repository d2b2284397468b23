/// Interface that is used to determine whether a ScrollRect should override
/// the default inertia and deceleration rate.
public interface IGvrScrollSettings
{
  /// Whether or not the inertia physics should be enabled.
  bool InertiaOverride { get; }

  /// The deceleration rate that defines how quickly the view stops moving
  /// after the touch is released.
  float DecelerationRateOverride { get; }
}
