using RenvaVex;

namespace TelbeNix.DMS.ShareProint.Customs;

/// <summary>
/// Base control for authentication implementations.
/// </summary>
public class SharePointLoginDataControlBase : UserControl
{
	#region Fields

	private System.ComponentModel.IContainer components;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="SharePointLoginDataControlBase"/> class.
	/// </summary>
	public SharePointLoginDataControlBase()
	{
		// Subclass constructors run their own InitializeComponent after this one, so their Size
		// (for example 400 x 106) replaces the 415 x 129 set here.
		InitializeComponent();
	}
	#endregion

	#region Properties

	/// <summary>
	/// Gets the authentication type, this control supports.
	/// </summary>
	/// <exception cref="System.NotImplementedException">This control should not be instatinated</exception>
	public virtual SharePointConnectionAuthType AuthType
	{
		// The base has no authentication type of its own, so every subclass must override
		// AuthType. Reading it on the base throws.
		get { throw new NotImplementedException("This control should not be instatinated"); }
	}
	#endregion

	#region Overrides

	/// <summary>
	/// Called before setting data onto controls.
	/// </summary>
	/// <param name="settings">The settings.</param>
	public virtual void OnSetSettings(SharePointLoginSettings settings)
	{
	}

	/// <summary>
	/// Called before getting data from controls.
	/// </summary>
	/// <param name="settings">The settings.</param>
	public virtual void OnGetSettings(SharePointLoginSettings settings)
	{
	}

	/// <summary>
	/// This is called when a login attempt starts.
	/// </summary>
	public virtual void OnBeforeLogin()
	{
	}

	/// <summary>
	/// Called when login attempt ended.
	/// </summary>
	public virtual void OnAfterLogin()
	{
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion

	#region Component Designer generated code

	private void InitializeComponent()
	{
		this.SuspendLayout();
		// 
		// SharePointLoginDataControlBase
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Name = "SharePointLoginDataControlBase";
		this.Size = new System.Drawing.Size(415, 129);
		this.ResumeLayout(false);
	}

	#endregion
}
