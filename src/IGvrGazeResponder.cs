using UnityEngine;

/// <summary>
/// Implemented by any object that wants to be notified of gaze events.
/// </summary>
public interface IGvrGazeResponder {
  /// <summary>
  /// Called when gazing starts over the object.
  /// </summary>
  void OnGazeEnter();

  /// <summary>
  /// Called when gazing ends.
  /// </summary>
  void OnGazeExit();

  /// <summary>
  /// Called when the trigger is activated while gazing at the object.
  /// </summary>
  void OnGazeTrigger();
}
