using UnityEngine;

/// <summary>
/// Interface for providing pages to a scroll view and receiving notifications
/// when those pages are removed.
/// </summary>
public interface IPageProvider {
  /// <summary>
  /// Gets the horizontal spacing between the pages.
  /// </summary>
  /// <returns>The spacing between the entries.</returns>
  float GetSpacing();

  /// <summary>
  /// Gets the number of pages.
  /// </summary>
  /// <returns>The number of pages.</returns>
  int GetNumberOfPages();

  /// <summary>
  /// Provide a new page for the scrollview.
  /// </summary>
  /// <returns>The page.</returns>
  /// <param name="index">Index.</param>
  RectTransform ProvidePage(int index);

  /// <summary>
  /// Notifies the provider a page was removed.
  /// </summary>
  /// <param name="index">Index.</param>
  /// <param name="page">Page.</param>
  void RemovePage(int index, RectTransform page);
}
