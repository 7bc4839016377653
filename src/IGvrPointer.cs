/*
 * Declares the calls a pointer renderer gets from an input module: enable and disable, enter,
 * hover and exit on a target with hit point, ray and interactivity, click down and up, and queries
 * for reach, transform and radii.
 */
using UnityEngine;

/// <summary>
/// Interface for all rendering modes of the pointer.
/// </summary>
public interface IGvrPointer {
  void OnInputModuleEnabled();
  void OnInputModuleDisabled();
  void OnPointerEnter(
      GameObject targetObject,
      Vector3 intersectionPosition,
      Ray intersectionRay,
      bool isInteractive);
  void OnPointerHover(
      GameObject targetObject,
      Vector3 intersectionPosition,
      Ray intersectionRay,
      bool isInteractive);
  void OnPointerExit(GameObject targetObject);
  void OnPointerClickDown();
  void OnPointerClickUp();
  float GetMaxPointerDistance();
  Transform GetPointerTransform();
  void GetPointerRadius(out float innerRadius, out float outerRadius);
}
