/*
 * Contracts for internal controller and headset providers. Controller state is written into a
 * caller-supplied object. Each headset Try method writes its ref argument and returns whether that
 * property was available.
 */
using UnityEngine;

namespace Gvr.Internal {
  interface IControllerProvider {
    bool SupportsBatteryStatus {
      get;
    }

    void OnPause();

    void OnResume();

    void ReadState(ControllerState outState);
  }

  interface IHeadsetProvider {
    bool SupportsPositionalTracking {
      get;
    }

    void PollEventState(ref HeadsetState outState);

    bool TryGetFloorHeight(ref float floorHeight);

    bool TryGetRecenterTransform(
        ref Vector3 position,
        ref Quaternion rotation);

    bool TryGetSafetyRegionType(
        ref GvrSafetyRegionType safetyType);

    bool TryGetSafetyCylinderInnerRadius(ref float innerRadius);

    bool TryGetSafetyCylinderOuterRadius(ref float outerRadius);
  }
}
