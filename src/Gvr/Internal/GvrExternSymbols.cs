using Gvr.Internal;
using UnityEngine;

namespace Gvr.Internal {
  // Features supported by the system.
  enum gvr_feature {
    HeadPose6dof = 3,
  };

  // Identifies Default properties supported by this version of libgvr.
  enum gvr_property_type {
    TrackingFloorHeight = 1,
    RecenterTransform = 2,
    SafetyRegion = 3,
    SafetyCylinderInnerRadius = 4,
    SafetyCylinderOuterRadius = 5,
  };

  /// <summary>
  /// Matches GvrRecenterFlags: both define only None, with value zero.
  /// </summary>
  enum gvr_recenter_flags {
    None = 0
  };
} // namespace Gvr.Internal
