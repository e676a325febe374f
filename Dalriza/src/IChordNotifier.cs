#region interface IChordNotifier

/// <summary>
/// Abstracts a view of the current chord state information.
/// </summary>
public interface IChordNotifier
{
	/// <summary>
	/// The first key of the chord has been pressed and the program is waiting for the next key.
	/// </summary>
	void NotifyWaitingForChordCompletion(string chordID, System.Windows.Forms.Keys key);
	void NotifyChordCompleted();
	/// <summary>
	/// The modifier keys are passed separately from the key that ended the chord.
	/// </summary>
	void NotifyChordNotFound(string chordID, string appModeString, System.Windows.Forms.Keys key, System.Windows.Forms.Keys modifierKeys);
}

#endregion
