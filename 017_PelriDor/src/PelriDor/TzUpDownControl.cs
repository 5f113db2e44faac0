namespace PelriDor;


using System;
using System.Windows.Forms;

/// <summary>
/// Custom NudownControl sample.
/// </summary>
public class TzUpDownControl : UpDownBase
{
  /// <summary>
  /// Up/down arrow control with no value of its own: the arrows only raise events, and the owner
  /// changes whatever index it tracks.
  /// </summary>
  public TzUpDownControl()
  {
    // Narrow enough to show just the arrow buttons.
    this.Width = 18;
  }

  /// <summary>
  /// Raises the OnDownPressed event.
  /// </summary>
  protected virtual void OnDownPressed()
  {
    if (DownPressed != null)
    {
      DownPressed(this, EventArgs.Empty);
    }
  }

  /// <summary>
  /// Raises the OnUpPressed event.
  /// </summary>
  protected virtual void OnUpPressed()
  {
    if (UpPressed != null)
    {
      UpPressed(this, EventArgs.Empty);
    }
  }

  /// <summary>
  /// Raises the event when Down Button is clicked.
  /// </summary>

  public override void DownButton()
  {
    OnDownPressed();
  }

  /// <summary>
  /// Raises the event when Up Button is clicked.
  /// </summary>

  public override void UpButton()
  {
    OnUpPressed();
  }

  /// <summary>
  /// Dummy implementation.
  /// </summary>

  protected override void UpdateEditText()
  {
    // Do Nothing.
  }

  /// <summary>
  /// Occurs when the down arrow has been pressed and index needs to be decreased.
  /// </summary>
  public event EventHandler DownPressed;

  /// <summary>
  /// Occurs when the up arrow has been pressed and index needs to be increased.
  /// </summary>
  public event EventHandler UpPressed;
}
