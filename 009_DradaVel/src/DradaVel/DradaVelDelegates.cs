namespace DradaVel
{
	/// <summary>A name and value set through TzFormManagerSetParam.</summary>
	public delegate void ParamEventHandler(string name, string value);

	/// <summary>Raised when a message box's wait is cancelled.</summary>
	public delegate void TzFormMessageEventHandler(object sender, TzFormMessageEventArgs args);

	/// <summary>The buttons a waiting message box offers.</summary>
	public enum TzWaitOptionsEnum
	{
		None,
		WithCancel,
		WithOK
	}
}
