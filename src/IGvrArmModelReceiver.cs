using UnityEngine;

/// @cond
/// @brief Receives the arm model used by this object.
public interface IGvrArmModelReceiver
{
  /// @brief Gets or sets the arm model used by this object.
  GvrBaseArmModel ArmModel { get; set; }
}
/// @endcond
