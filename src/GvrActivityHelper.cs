/*
 * Shared constants: the native library name and the Unity player Java class name.
 */
using UnityEngine;

public static class GvrActivityHelper {
  public const string GVR_DLL_NAME = "gvr";

  public const string PACKAGE_UNITY_PLAYER = "com.unity3d.player.UnityPlayer";
}
