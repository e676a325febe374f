using System;
using System.Windows.Forms;
using System.Collections;
using System.Security.Principal;
using System.Threading;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;


/// <summary>
/// Keeps the registered shortcuts and the commands they trigger.
/// </summary>
public class HotkeyRegistry
{
    /// <summary>
    /// Maps each shortcut to its command; the shortcut type's equality and hash decide what counts
    /// as the same shortcut.
    /// </summary>
    Hashtable _commands = new Hashtable();
    /// <summary>
    /// Maps a group number to the list of shortcuts registered under it.
    /// </summary>
    Hashtable _ScGroups = new Hashtable();
    /// <summary>
    /// Initializes a new instance of the <see cref="HotkeyRegistry"/> class.
    /// </summary>
    public HotkeyRegistry()
    {

    }
    /// <summary>
    /// Registers the <paramref name="command"/> for the shortcut <paramref name="sc"/>
    /// </summary>
    /// <param name="command"></param>
    /// <param name="sc"></param>
    public void Register(CommandInfo command, Shortcut2 sc)
    {
        // Re-registering the same shortcut replaces its command but adds the shortcut to its group
        // list again, so Match can return it twice until it is unregistered.
        _commands[sc] = command;
        // A missing group yields null from the Hashtable, which triggers creation of the list
        // below.
        ArrayList al = (ArrayList)_ScGroups[sc.GroupID()];
        if(al == null)
        {
            al = new ArrayList();
            _ScGroups[sc.GroupID()] = al;
        }
        al.Add(sc);
    }
    /// <summary>
    /// Removes the shortcut <paramref name="sc"/>
    /// </summary>
    /// <param name="sc"></param>
    public void Unregister(Shortcut2 sc)
    {
        _commands.Remove(sc);
        // An emptied group list is kept in the table, so Match can return an empty list rather
        // than null for that group.
        ArrayList al = (ArrayList)_ScGroups[sc.GroupID()];
        if(al != null)
        {
            // ArrayList.Remove drops only the first equal entry, so a shortcut registered twice
            // stays once in its group.
            al.Remove(sc);
        }
    }
    /// <summary>
    /// Get all the shortcuts matching <paramref name="GroupID"/> and <paramref name="key"/>
    /// </summary>
    /// <param name="GroupID">The Pointer</param>
    /// <param name="key">The Keys</param>
    /// <param name="node"></param>
    /// <returns></returns>
    public ArrayList Match(int GroupID, Keys key, HierarchyNode node)
    {
        // Shortcuts are bucketed under (int)sc.GroupID(), and the lookup key here is GroupID OR-ed
        // with the key code, so a shortcut is only found when its GroupID() already folds the key
        // bits in the same way. Returns null, not an empty list, when no bucket exists for that
        // combination.
        ArrayList al = (ArrayList)_ScGroups[GroupID | (int)key];
        if (al != null)
        {
            ArrayList remaining = new ArrayList(al.Count);
            ArrayList matchedKeys = new ArrayList(al.Count);
            bool matchKeysOnly;
            foreach (Shortcut2 sc in al)
            {
                if (sc.IsMatch(GroupID, key, node ,out matchKeysOnly) )
                {
                    if (matchKeysOnly)
                    {
                        remaining.Add(sc);
                    }
                    else
                    {
                        matchedKeys.Add(sc);
                    }
                }
            }
            // Shortcuts that matched on keys only come first and full matches after them, each
            // group keeping registration order. A caller taking the last entry gets the most
            // specific match.
            remaining.AddRange(matchedKeys);
            return remaining;
        }
        return null;
    }
    public CommandInfo GetAction(Shortcut2 sc) 
    {
        return (CommandInfo)_commands[sc]; 
    }
    /// <summary>
    /// Clear this manager
    /// </summary>
    public void Clear()
    {
        // Both tables are emptied together so no group list keeps a shortcut whose command is
        // gone.
        _commands.Clear();
        _ScGroups.Clear();
    }
}
/// <summary>
/// Combo editor with type-ahead search and word-wise selection.
/// </summary>
public class AutoCompleteCombo : Infragistics.Win.UltraWinEditors.UltraComboEditor
{
    private bool m_ignoreIndexChanged;
    private System.Windows.Forms.Timer m_TimerFind;
    private bool m_extendSelection;
    private bool bShiftLeft;
    private int m_lastSelectionStart;
    private int m_lastSelectionLength;
    private bool m_intelliSense = true;
    private bool m_handleEsc = true;
    private string m_sFind = string.Empty;

    public AutoCompleteCombo()
        : base()
    {
        m_TimerFind = new System.Windows.Forms.Timer();
        // Type-ahead keystrokes more than 500 ms apart start a new search prefix.
        m_TimerFind.Interval = 500;
        m_TimerFind.Tick += new EventHandler(this.OnTickFind);

    }
    // used to change the text of the combobox without triggering the selection change
    public void SetDisplayText(string txt)
    {
        if (txt == null)
            txt = string.Empty;

        bool isEditMode = base.EditorWithCombo.IsInEditMode;
        bool hasFocus = base.EditorWithCombo.Focused || this.Focused;

        // Edit mode is left first so the new text goes to the control rather than to the in-place
        // editor, then restored with the earlier focus state.
        if (isEditMode)
            ExitEditModeIfActive();


        base.Text = txt;

        if (isEditMode)
            EnterEditMode(hasFocus);
    }
    public void ClearText()
    {
        SetDisplayText(string.Empty);
    }
    /// <summary>
    /// The text in the editor: the edited text in edit mode, else the text shown.
    /// </summary>
    private string GetText()
    {
        return base.EditorWithCombo.CurrentEditText;
    }
    private void SetText(string txt)
    {
        base.EditorWithCombo.SetText(txt);
    }
    public void ExitEditModeIfActive()
    {
        if (base.EditorWithCombo.IsInEditMode)
            base.EditorWithCombo.ExitEditMode(true, true); 
    }
    public void ReactivateValueListOwner()
    {
        Infragistics.Win.IValueListOwner owner = ValueList.Owner;
        if (owner != null)
        {
            ValueList.Activate(null);
            ValueList.Activate(owner);
        }
    }
    public void RestoreFocusTo(Control Parent)
    {
        ReactivateValueListOwner();
        if (this.Focused)
        {
            Parent.Focus();
            this.Focus();
        }
    }
    public void SelectItemAt(int index)
    {
        // While set, FireSelectionChanged swallows the events raised by the assignments below, so
        // exactly one selection change is raised afterwards.
        m_ignoreIndexChanged = true;
        try
        {
            if (index >= 0)
            {
                // Bumped before assigning so the value list treats its contents as changed.
                ValueList.BumpContentsVersion();
                Infragistics.Win.ValueListItem item = this.Items[index];
                ValueList.SelectedIndex = index;
                base.SelectedItem = item;
            }
            else
            {
                base.SelectedItem = null;
            }
        }
        catch (System.ArgumentOutOfRangeException)
        {
        }
        catch (Exception)
        {
        }
        finally
        {
            m_ignoreIndexChanged = false;
        }
        // Raised once after the flag is cleared, even when the index was out of range and the
        // selection did not change.
        FireSelectionChanged(EventArgs.Empty);

    }

    public virtual bool SelectMatchingItem(object value, int defaultIndex)
    {

        ValueList.BumpContentsVersion();

        for (int i = 0; i < Items.Count; i++)
        {
            Infragistics.Win.ValueListItem valueListItem = Items[i];

            if (valueListItem.DataValue != null &&
                valueListItem.DataValue.Equals(value))
            {
                SelectItemAt(i);
                return true;
            }
        }

        // The fallback applies only for a valid default index; otherwise the current selection is
        // left as it is and false is returned.
        if (this.Items.Count > defaultIndex && defaultIndex >= 0)
        {
            SelectItemAt(defaultIndex);
        }
        return false;
    }

    public virtual void RemoveMatchingItems(object value)
    {
        bool removed = true;

        ValueList.BumpContentsVersion();

        // Removing from Items inside foreach would break the enumeration, so each pass removes one
        // match and restarts until a full pass finds none.
        while (removed)
        {
            removed = false;

            foreach (Infragistics.Win.ValueListItem valueListItem in this.Items)
            {
                if (valueListItem.DataValue != null &&
                    valueListItem.DataValue.Equals(value))
                {
                    this.Items.Remove(valueListItem);
                    removed = true;
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Puts the combo into edit mode if it is not already in edit mode.
    /// Otherwise, this method does nothing (and it does not throw).
    /// </summary>
    public virtual void EnterEditMode(bool focus)
    {
        if (!base.IsInEditMode)
        {
            base.UIElement.VerifyChildElements(true);

            Infragistics.Win.EditorWithComboUIElement editorUIElementCombo = (base.UIElement.GetDescendant(typeof(Infragistics.Win.EditorWithComboUIElement)) as Infragistics.Win.EditorWithComboUIElement);

            if (editorUIElementCombo != null)
            {
                base.EditorWithCombo.EnterEditMode(editorUIElementCombo);
            }

            if (focus && !this.Focused)
                this.Focus();
        }
    }

    /// <summary>
    /// add <paramref name ="obj"/> to the list 
    /// </summary>
    /// <param name="obj"></param>
    public void AddItemIfMissing(string obj)
    {
        foreach (Infragistics.Win.ValueListItem valueListItem in this.Items)
        {
            if (valueListItem.DataValue != null &&
                valueListItem.DataValue.Equals(obj))
            {
                return;
            }
        }

        Items.Add(obj);
    }
    /// <summary>
    /// add each <em>string</em> of <paramref name ="al"/> to the list 
    /// </summary>
    /// <param name="al"></param>
    public void AddItemsIfMissing(ArrayList al)
    {
        foreach (string it in al)
        {
            AddItemIfMissing(it);
        }
    }


    protected override void OnEnter(System.EventArgs e)
    {
        // The index is captured before base.OnEnter and restored if entering changed it, without
        // raising an extra selection change beyond the one SelectItemAt sends.
        int index = GetSelectedIndex();
        base.OnEnter (e);
        if (index >= 0 && GetSelectedIndex() != index)
        {
            SelectItemAt(index);
        }
    }
    #region Dispose

    /// <summary>
    /// Releases the unmanaged resources used by the class and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && m_TimerFind != null)
        {
            m_TimerFind.Dispose();
            m_TimerFind = null;
        }
        base.Dispose(disposing);
    }
    #endregion Dispose

    protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
        if (base.IsInEditMode && this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDown && GetExtendSelectionEnabled())
        {
            // The selection before the key is stored so OnKeyUp can tell whether the key grew the
            // selection to the left.
            m_lastSelectionStart = base.SelectionStart; 
            m_lastSelectionLength = base.SelectionLength;

                if (e.KeyCode == Keys.Left)
                {
                    HandleLeftKey(e);
                }
                else if (e.KeyCode == Keys.Right)
                {
                    HandleRightKey(e);
                }
            
        }
        if (GetEscapeClosesDropDown() && e.KeyCode == Keys.Escape && this.EditorWithCombo != null && this.EditorWithCombo.IsDroppedDown)
        {
            this.CloseUp();
            e.Handled = true;
        }
        base.OnKeyDown (e);
        // Any navigation key ends the type-ahead word, so the next typed character starts a new
        // search.
        if (IsInputKey(e.KeyData))
        {
            m_sFind = string.Empty;
            try
            {
                m_TimerFind.Stop();
            }
            catch { }
        }
    }
    

    protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
    {
        base.OnKeyUp(e);

        if (!GetExtendSelectionEnabled() || !base.IsInEditMode)
            return;
        // The selection grew leftwards when its start moved before the stored start; bShiftLeft
        // then marks the start as the moving end for the following Shift+arrow keys.
        if (base.SelectionLength > 0 && base.SelectionStart < m_lastSelectionStart)
        {
            bShiftLeft = true;
        }
        else if (base.SelectionLength > m_lastSelectionLength || base.SelectionLength == 0)
        {
            bShiftLeft = false;
        }

    }
    /// <summary>
    /// characters to search in contained values in the combo
    /// </summary>
    protected  override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
    {
        if (this.DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList && m_intelliSense)
        {
            if (char.IsLetterOrDigit(e.KeyChar) ||
                char.IsPunctuation(e.KeyChar) ||
                char.IsWhiteSpace(e.KeyChar) ||
                char.IsSeparator(e.KeyChar) ||
                char.IsSymbol(e.KeyChar))
            {
                e.Handled = true;
                // Typed characters build up a lowercase prefix; for example "b" then "r" within
                // 500 ms searches for items starting with "br". The first matching item in list
                // order wins.
                string sF = m_sFind + char.ToLower(e.KeyChar);
                bool ok = false;
                for (int i = 0; i < Items.Count; i++)
                {
                    Infragistics.Win.ValueListItem item = Items[i];
                    if (item.DisplayText.ToLower().StartsWith(sF))
                    {
                        SelectItemAt(i);
                        ok = true;
                        break;
                    }
                }
                // A character that matches nothing gives feedback and is not added, so the earlier
                // prefix stays active.
                if (!ok)
                    InputFeedback.Signal();
                else
                    m_sFind = sF;
                
                try
                {
                    m_TimerFind.Stop();
                }
                catch { }
                // Restarting the timer gives another 500 ms before the prefix is dropped.
                m_TimerFind.Start();
            }
            else if (char.IsControl(e.KeyChar))
            {
                m_sFind = string.Empty;
                try
                {
                    m_TimerFind.Stop();
                }
                catch { }
            }
        }
        base.OnKeyPress (e);
    }
    private void OnTickFind(object soource, EventArgs e)
    {
        m_sFind = string.Empty;
        try
        {
            m_TimerFind.Stop();
        }
        catch { }
    }
    protected override void OnAfterDropDown(EventArgs e)
    {
        base.OnAfterDropDown (e);
        // Focus is pulled back so type-ahead keys keep reaching this control while the list is
        // open.
        if (! this.ContainsFocus)
            base.Focus();
    }
    /// <summary>
    /// raises the selection change unless the selection is being changed by <see cref="SelectItemAt"/>
    /// </summary>
    /// <param name="e"></param>
    protected override void FireSelectionChanged(EventArgs e)
    {
        if (! m_ignoreIndexChanged)
            base.FireSelectionChanged (e);
    }
    protected override Infragistics.Win.EmbeddableEditorOwnerBase CreateOwner()
    {
        return new ComboEditorOwner(this);
    }
    /// <summary>
    ///   navigation key events between items
    ///   <c>CTRL+LEFT</c>
    /// </summary>
    protected void HandleLeftKey(KeyEventArgs e)
    {
        //select previous useable chunk of SelectedText
        if (e.Control)
        {
            e.Handled = MoveSelectionLeft(e.Shift, e.Alt);
        }
        else if (e.Shift)
        {
            // With the start as the moving end, Shift+Left extends the selection one character to
            // the left, stopping at position 0.
            if (this.SelectionLength > 0 && this.bShiftLeft)
            {
                e.Handled = true;
                if (SelectionStart > 0)
                {
                    this.SelectionStart--;
                    this.SelectionLength++;
                }
            }
        }
        else if (this.SelectionLength > 0)
        {
            // Left without Shift collapses the selection at its start.
            SelectionLength = 0;
            e.Handled = true;
        }
    }
    protected void HandleRightKey(KeyEventArgs e)
    {
        //select next useable chunk of SelectedText
        if (e.Control)
        {
            e.Handled = MoveSelectionRight(e.Shift, e.Alt);
        }
        else if (e.Shift)
        {
            // With the start as the moving end, Shift+Right shrinks the selection from the left;
            // once it is empty the moving end goes back to the right side.
            if (this.SelectionLength > 0 && this.bShiftLeft)
            {
                e.Handled = true;
                this.SelectionStart++;
                this.SelectionLength--;
                if (this.SelectionLength == 0)
                {
                    this.bShiftLeft = false;
                }

            }
        }
        else if (this.SelectionLength > 0)
        {
            // Right without Shift collapses the selection to its end, as a text box does.
            int old = SelectionLength;
            SelectionLength = 0;
            SelectionStart += old;
            e.Handled = true;
        }
    }
    protected bool MoveSelectionLeft(bool shift, bool alt)
    {
        bool bHandled = false;
        if (this.SelectionLength == 0)
        {
            bHandled = true;
            int start = StringUtil.FindWordBoundary(GetText(), base.SelectionStart, true);
            if (!shift)
            {
                base.SelectionStart = start;
            }
            else
            {
                int end = base.SelectionStart;
                bHandled = SelectRange(start, end);
            }
        }
        else
        {
            bHandled = true;
            if (bShiftLeft)
            {
                int newStart = StringUtil.FindWordBoundary(GetText(), base.SelectionStart, true);
                if (!shift)
                {
                    SelectionLength = 0;
                    SelectionStart = newStart;
                }
                else // shift
                {
                    int end = base.SelectionStart;
                    base.SelectionStart = newStart; 
                    // The start moves left to the word boundary and the length grows by the same
                    // amount, so the right end stays fixed.
                    SelectionLength += end - newStart;
                }

            }
            else
            {
                int end = SelectionStart + SelectionLength;
                int start = StringUtil.FindWordBoundary(GetText(), end, true);
                if (!shift)
                {
                    SelectionLength = 0;
                    SelectionStart = start;
                }
                else
                {
                    // A boundary left of the anchor flips the selection to cover the range from
                    // that boundary to the anchor, with the start now moving.
                    if (start < SelectionStart)
                    {
                        SelectRange(start, SelectionStart);
                    }
                    else
                    {
                        // Otherwise the right end only moves back to the boundary and remains the
                        // moving end.
                        SelectionLength = (start - SelectionStart);
                        bShiftLeft = false;
                    }
                }
            }
        }

        return bHandled;
    }
    protected bool MoveSelectionRight(bool shift, bool alt)
    {
        if (this.SelectionLength == 0)
        {
            int end = StringUtil.FindWordBoundary(GetText(), base.SelectionStart, false);
            if (!shift)
            {
                SelectionLength = 0;
                SelectionStart = end;
            }
            else
            {
                SelectionLength = end - SelectionStart;
            }
        }
        else
        {
            if (bShiftLeft)
            {
                int newEnd = StringUtil.FindWordBoundary(GetText(), base.SelectionStart, false);

                if (!shift)
                {
                    this.SelectionLength = 0;
                    base.SelectionStart = newEnd;
                }
                else
                {
                    int end = base.SelectionStart + base.SelectionLength;
                    // When the boundary is past the right end the selection flips to the right of
                    // the old end; otherwise it shrinks from the left.
                    if (newEnd > end)
                    {
                        base.SelectionStart = end;
                        base.SelectionLength = newEnd - end; //positive
                        this.bShiftLeft = false;
                    }
                    else
                    {
                        base.SelectionStart = newEnd;
                        base.SelectionLength = end - newEnd; //positive
                    }
                }
            }
            else
            {
                int start = base.SelectionStart + base.SelectionLength;
                int end = StringUtil.FindWordBoundary(GetText(), start, false);
                if (!shift)
                {
                    SelectionLength = 0;
                    SelectionStart = end;
                }
                else
                {
                    SelectionLength = end - SelectionStart;
                }
            }
        }
        return true;
    }
    protected bool SelectRange(int start, int end)
    {
        base.SelectionStart = start;
        base.SelectionLength = end - start;
        // Every range set here has its start as the moving end.
        bShiftLeft = true;
        return true;
    }
    /// <summary>
    /// Writes the text back into the editor when the changes are applied.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnBeforeExitEditMode(Infragistics.Win.BeforeExitEditModeEventArgs e)
    {
        base.OnBeforeExitEditMode(e);
        // Committed edits are copied back only when they differ; a cancelled edit leaves the
        // stored text alone.
        if (e.ApplyChanges && base.Text != GetText())
        {
            SetText(base.Text);
        }
    }
    /// <summary>
    /// This method is invoked after the editor has exited from the edit mode.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnAfterExitEditMode(EventArgs e)
    {
        base.OnAfterExitEditMode(e);
    }
    /// <summary>
    /// override of the <em>Text</em> property
    /// </summary>
    public override string Text
    {
        get  
        {
            string txt = null;
            // In edit mode the editor holds the live text, so it is read from there instead of the
            // base control.
            if (! base.EditorWithCombo.IsInEditMode)
                txt = base.Text;
            else
                txt = GetText();
            if (txt != null)
                return txt;
            else
                return string.Empty;
        }
        set
        {
            // Comparing with the getter avoids leaving and re-entering edit mode when the text is
            // unchanged.
            if (value != this.Text)
                SetDisplayText((value == null) ? string.Empty : value);
        }
    }
    /// <summary>
    /// Returns the index of the currently selected item if any or -1 otherwise
    /// </summary>
    public int GetSelectedIndex()
    {
        return base.SelectedIndex;
    }
    /// <summary>
    /// select the item at index <paramref name="value"/>
    /// </summary>
    /// <param name="value"></param>
    public void SetSelectedIndex(int value)
    {
        SelectItemAt (value);
    }
    /// <summary>
    /// Indicates whether there is a valid selection in the editor.
    /// If true then <see cref="GetSelectedIndex"/> will be a valid index.
    /// If false then <see cref="GetSelectedIndex"/> is -1.
    /// </summary>
    public bool HasSelectedItem()
    {
        return (base.SelectedItem != null);
    }
    /// <summary>
    /// Returns the data value of the selected item, or null when nothing is selected.
    /// </summary>
    public object GetSelectedValue()
    {
        if (HasSelectedItem())
            return base.SelectedItem.DataValue;
        return null;
    }
    /// <summary>
    /// Selects the item holding <paramref name="value"/>, or the first item otherwise.
    /// </summary>
    public void SetSelectedValue(object value)
    {
        SelectMatchingItem(value, 0);
    }
    /// <summary>
    /// Indicates whether to handle the escape key (closing a dropdown).
    /// Default is true.
    /// </summary>
    public bool GetEscapeClosesDropDown()
    {
        return m_handleEsc;
    }
    /// <summary>
    /// sets the indication to handle the escape key (closing a dropdown).
    /// </summary>
    public void SetEscapeClosesDropDown(bool value)
    {
        m_handleEsc = value;
    }
    /// <summary>
    /// Indicates whether word-wise selection with the arrow keys is enabled.
    /// Default is false.
    /// </summary>
    public bool GetExtendSelectionEnabled()
    {
        return m_extendSelection;
    }
    /// <summary>
    /// Enables or disables word-wise selection with the arrow keys.
    /// </summary>
    public void SetExtendSelectionEnabled(bool value)
    {
        m_extendSelection = value;
    }
}

public class ComboEditorOwner : Infragistics.Win.UltraWinEditors.EditorWithComboOwner
{
    AutoCompleteCombo m_editor;
    public ComboEditorOwner(AutoCompleteCombo parent)
        : base(parent)
    {
        m_editor = parent;
    }
    public override object GetEditorContext(object currentContext)
    {
        // The editor context is the selected index, which lets the selection be compared against
        // the state saved when editing started.
        return m_editor.GetSelectedIndex();
    }
}
