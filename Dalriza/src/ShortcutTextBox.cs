using System;
using System.Windows.Forms;
using Dalriza.Common.Win32;

/// <summary>
///  A text box that accepts a shortcut (keystroke) from the
///  user.
/// </summary>
public class ShortcutTextBox : TextBox, IMessageFilter
{
    /// <summary>
    /// Remembers whether this control itself switched router suppression on, so OnLeave undoes only
    /// what OnEnter did.
    /// </summary>
    private bool m_routerWasActive;
    private Shortcut2 m_shortcut;
    /// <summary>
    /// True after the first key of a shortcut, meaning the next command key completes a two-key
    /// shortcut. RemoveLastKey can also set it with no shortcut present.
    /// </summary>
    private bool m_doubleWidth;

    /// <summary>
    ///  Constructor.
    /// </summary>
    public ShortcutTextBox()
        : base()
    {
    }
    /// <summary>
    ///  A message filter that intercepts the control's keydown
    ///  message.
    /// </summary>
    /// <remarks>
    ///  The reason we need a message filter is that key sequence
    ///  is normally intercepted by the shortcut router before it
    ///  sends them to the control's message pump.  By using the
    ///  message filter we intercept the message, thereby preventing
    ///  the shortcut router from even seeing it.
    /// </remarks>
    /// <returns>True to prevent the message from being dispatched to the control,
    ///  or false to send the message to the control.</returns>
    bool IMessageFilter.PreFilterMessage(ref Message msgRef)
    {
        // Only key-down messages are captured. Key-up and character messages pass through to
        // normal dispatch.
        if(msgRef.Msg == (int)WindowsMessages.WM_KEYDOWN ||
            msgRef.Msg == (int)WindowsMessages.WM_SYSKEYDOWN)
        {
            // Let keys that cannot form a shortcut through
            int key = msgRef.WParam.ToInt32();
            // Modifiers come from the current keyboard state, not from the message itself.
            Keys modifiers = ModifierKeys;
            if(!ShortcutRouter.IsCommandKey(key, modifiers, m_doubleWidth))
            {
                return false;
            }

            // Combine the key with the current modifiers
            Keys modKeys = (Keys)(key | (int)modifiers);

            // If we're showing a double-width shortcut and haven't received the
            // new shortcut key yet:
            if( m_doubleWidth && m_shortcut != null )
            {
                // Second key: the first key is kept and this one is appended. The flag is then
                // cleared, so a third key starts a new shortcut.
                m_shortcut = new Shortcut2( m_shortcut.First, modKeys );
                m_doubleWidth = false;
            }
            else
            {
                // Any other state starts a fresh one-key shortcut and waits for a possible second
                // key.
                m_shortcut = new Shortcut2( modKeys );
                m_doubleWidth = true;
            }

            UpdateShortcutText();
            OnShortcutChanged( EventArgs.Empty );

            // Prevent any other keypress handler from getting the message
            return true;
        }
        else
            return false;
    }

    /// <summary>
    ///  Removes the last keyboard sequence from the internal shortcut.
    /// </summary>
    public void RemoveLastKey()
    {
        // While waiting for a second key the whole shortcut is dropped, and a two-key shortcut
        // goes back to its first key. ShortcutChanged is raised even when nothing was stored.
        if( m_doubleWidth )
        {
            m_shortcut = null;
            m_doubleWidth = false;
        }
        else if ( m_shortcut != null )
        {
            m_shortcut = new Shortcut2( m_shortcut.First );
            m_doubleWidth = true;
        }
        else
        {
            m_doubleWidth = false;
        }
        UpdateShortcutText();
        OnShortcutChanged( EventArgs.Empty );
    }

    /// <summary>
    ///  Clears the shortcut.
    /// </summary>
    public virtual void ClearShortcut()
    {
        m_shortcut = null;
        m_doubleWidth = false;
        UpdateShortcutText();
        OnShortcutChanged( EventArgs.Empty );
    }

    /// <summary>
    ///  Called when the shortcut's text is updated so subclasses can
    ///  adjust the user interface appropriately -- eg enable/disable
    ///  the clear/assign buttons.
    /// </summary>
    protected virtual void UpdateShortcutText()
    {
        // Display the shortcut
        if (m_shortcut != null)
        {
            Text = m_shortcut.ToString();
        }
        else
        {
            Text = String.Empty;
        }
        // Keeps the caret at the end so the text reads as a display rather than an edit.
        SelectionStart = TextLength;
        SelectionLength = 0;
    }

    /// <summary>
    ///  Called when our window gets the input focus.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter (e);
        // Turn off global shortcut handler while this control has the
        // focus so we can see shortcuts like Ctrl+Z
        ShortcutRouter mgr = ShortcutRouter.GetInstance();
        // Suppresses the router only if it was not already suppressed. Otherwise leaving would
        // re-enable a router that someone else had switched off.
        m_routerWasActive = !mgr.IsMessageSuppressed();
        if (m_routerWasActive)
            mgr.SetMessageSuppressed(true);

        // Interpret all key sequences ourselves
        Application.AddMessageFilter( this );
    }

    /// <summary>
    ///  Called when our window loses the input focus.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
        // The filter is removed first, so no key arriving during the leave is captured as a
        // shortcut.
        Application.RemoveMessageFilter( this );
        base.OnLeave (e);
        // Re-enable global shortcut handler if it was enabled before
        ShortcutRouter mgr = ShortcutRouter.GetInstance();
        if (m_routerWasActive)
            mgr.SetMessageSuppressed(false);
        m_routerWasActive = false;
        // Cancels any pending second key, but the partial shortcut stays stored and displayed.
        m_doubleWidth = false;
    }

    /// <summary>
    ///  Called to determine whether our window's procedure
    ///  should include the specified key in the WM_KEYDOWN
    ///  messages.
    /// </summary>
    protected override bool IsInputKey( Keys keyData )
    {
        // Makes Backspace reach OnKeyDown instead of being taken by dialog key processing.
        if (keyData == Keys.Back) // Allow Undo (BackSpace) to get key
            return true;
        else
            return base.IsInputKey (keyData);
    }

    /// <summary>
    ///  Called when a key has been pressed while this control has the focus.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Let Tab go through because the enclosing control needs it
        if (e.KeyCode == Keys.Tab)
        {
            base.OnKeyDown(e);
            return;
        }
        // Backspace removes the last key instead of being recorded.
        if (e.KeyCode == Keys.Back)
        {
            // Backspace will undo the last key sequence entered
            e.Handled = true;
            RemoveLastKey();
            return;
        }
        // Handle entering key sequences
        e.Handled = true;
    }

    /// <summary>
    ///  Called when a key is released while this control has the focus.
    /// </summary>
    protected override void OnKeyUp(KeyEventArgs e)
    {
        // Ignore OnKeyUp so user doesn't see the values
        e.Handled = true;
    }

    /// <summary>
    ///  Handles the KeyPress event.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        // Ignore KeyPress so user doesn't see the values
        e.Handled = true;
    }

    /// <summary>
    ///  Releases the unmanaged resources and optionally releases the
    ///  managed resources.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged
    ///  resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Covers disposal while the control still has focus. Otherwise the application would
            // keep this filter, and so this control, registered.
            Application.RemoveMessageFilter(this);
        }
        base.Dispose (disposing);
    }

    /// <summary>
    ///  Raised when the shortcut has changed.
    /// </summary>
    public event EventHandler ShortcutChanged;
    /// <summary>
    ///  Raises the ShortcutChanged event.
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected virtual void OnShortcutChanged(EventArgs e)
    {
        if (ShortcutChanged != null)
        {
            ShortcutChanged( this, e );
        }
    }

    /// <summary>
    ///  True if there is a shortcut specified.
    /// </summary>
    public bool HasShortcut
    {
        get
        {
            return( m_shortcut != null );
        }
    }
    /// <summary>
    ///  Gets or sets the shortcut.
    /// </summary>
    public Shortcut2 CurrentShortcut
    {
        get
        {
            return( m_shortcut );
        }
        set
        {
            // Setting this does not refresh the text, raise ShortcutChanged or reset the
            // pending-second-key state.
            m_shortcut = value;
        }
    }
}
