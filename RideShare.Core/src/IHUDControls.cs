using System;

namespace RideShare.Core {
  /// <summary>
  /// HUD Mask Type
  /// </summary>
  public enum HUDMaskType {
    /// <summary>
    /// No mask.
    /// </summary>
    None = 1,
    /// <summary>
    /// Transparent mask.
    /// </summary>
    Clear,
    /// <summary>
    /// Gray mask
    /// </summary>
    Black,
    /// <summary>
    /// Gradient mask
    /// </summary>
    Gradient
  }

  /// <summary>
  /// HUD Controls interface.
  /// </summary>
  public interface IHUDControls {
    /// <summary>
    /// Show the HUD control with progress and title. If the progress is -1, an indeterminate HUD spinner will be showed.
    /// </summary>
    /// <param name="status">Status.</param>
    /// <param name="progress">Progress.</param>
    void Show(string status = null, float progress = -1, HUDMaskType maskType = HUDMaskType.None);

    /// <summary>
    /// Show the HUD control with progress and title. If the progress is -1, an indeterminate HUD spinner will be showed.
    /// </summary>
    /// <param name="cancelCaption">Cancel caption.</param>
    /// <param name="cancelCallback">Cancel callback.</param>
    /// <param name="status">Status.</param>
    /// <param name="progress">Progress.</param>
    void Show(string cancelCaption, Action cancelCallback, string status = null, float progress = -1, HUDMaskType maskType = HUDMaskType.None);

    /// <summary>
    /// Show an indeterminate HUD spinner with a title.
    /// </summary>
    /// <param name="status">Status.</param>
    void ShowContinuousProgress(string status = null, HUDMaskType maskType = HUDMaskType.None);

    /// <summary>
    /// Shows an error message with a title, which will be dismissed automatically in a given time.
    /// </summary>
    /// <param name="status">Status.</param>
    /// <param name="timeoutMs">Timeout milliseconds.</param>
    void ShowErrorWithStatus(string status, double timeoutMs = 1000);

    /// <summary>
    /// Shows a native alert with one button, customizable title, and a button title
    /// </summary>
    /// <param name="title">Title</param>
    /// <param name="okLabel">Button label</param>
    /// <param name="callback">Action to be done when the button is clicked</param>
    void ShowAlertWithButton(string title, string status, string okLabel, Action callback = null);

    /// <summary>
    /// Shows a success with a status message, which will be dismissed automatically in a give time.
    /// </summary>
    /// <param name="status">Status.</param>
    /// <param name="timeoutMs">Timeout milliseconds.</param>
    void ShowSuccessWithStatus(string status, double timeoutMs = 1000);

    /// <summary>
    /// Shows a toast message.
    /// </summary>
    /// <param name="status">Status.</param>
    /// <param name="showToastCentered">If set to <c>true</c> show toast centered.</param>
    /// <param name="timeoutMs">Timeout milliseconds.</param>
    void ShowToast(string status, bool showToastCentered = true, double timeoutMs = 1000);

    /// <summary>
    /// Shows a confirmation with a title and a message, with the buttons cancel and OK by default.
    /// </summary>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    /// <param name="cancelButtonText">Cancel button text.</param>
    /// <param name="okButtonText">Ok button text.</param>
    /// <param name="canceledAction">Canceled action.</param>
    /// <param name="confirmedAction">Confirmed action.</param>
    void ShowConfirm(string title, string message, string cancelButtonText, string okButtonText, Action canceledAction, Action confirmedAction);

    /// <summary>
    /// Shows a native text prompt with a title and a message, with the buttons cancel and OK by default.
    /// </summary>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    /// <param name="cancelButtonText">Cancel button text.</param>
    /// <param name="okButtonText">Ok button text.</param>
    /// <param name="canceledAction">Canceled action.</param>
    /// <param name="clickedAction">Clicked action.</param>
    void ShowPrompt(string title, string message, string cancelButtonText, string okButtonText, Action canceledAction, Action<string> clickedAction);

    /// <summary>
    /// Shows an image with a title, which will be dismissed automatically in a given time.
    /// </summary>
    /// <param name="imageUrl">Image URL.</param>
    /// <param name="status">Status.</param>
    /// <param name="timeoutMs">Timeout milliseconds.</param>
    void ShowImage(string imageUrl, string status = null, double timeoutMs = 1000);

    /// <summary>
    /// Shows an image in a popup.
    /// </summary>
    /// <param name="imageUrl">Image URL.</param>
    void ShowPopupImage(string imageUrl);

    /// <summary>
    /// Shows an action sheet with an element of the RiderSharpHUD class.
    /// </summary>
    /// <param name="title">Title.</param>
    /// <param name="completionCallback">Completion callback.</param>
    /// <param name="cancelLabel">Cancel label.</param>
    /// <param name="other">Other arguments.</param>
    void ShowActionSheet(string title, Action<int> completionCallback, string cancelLabel, params string[] other);

    /// <summary>
    /// Dismiss the hud.
    /// </summary>
    void Dismiss();

    /// <summary>
    /// Dismiss the native alert view.
    /// </summary>
    void DismissAlert();
  }
}
