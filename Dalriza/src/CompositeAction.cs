using System.Collections;
using Dalriza.Command;

/// <summary>
///  A group of actions that are to be treated as a single unit.
/// </summary>
public class CompositeAction : UndoAction
{

  /// <summary>
  /// The typed list rejects anything that is not an IUndoableAction.
  /// </summary>
  private ArrayList m_actions = new Dalriza.StrictArrayList( typeof( IUndoableAction ) );

  /// <summary>
  ///  Constructor.
  /// </summary>
  public CompositeAction()
    : base()
  {
  }

  /// <summary>
  ///  Constructor.
  /// </summary>
  /// <param name="name">The name of the action.</param>
  public CompositeAction( string name )
    : base( name )
  {
  }

  /// <summary>
  ///  Obtains the specified action.
  /// </summary>
  /// <remarks>
  ///  If this object doesn't support the specified action the request is passed
  ///  to each action of the group in turn.
  /// </remarks>
  /// <param name="actionType">The type of action requested.</param>
  /// <returns>The action object.</returns>
  public override IUndoableAction GetAction( System.Type actionType )
  {
    // Try to get the specified action from this object first
    IUndoableAction action = base.GetAction( actionType );
    // This object's own action takes precedence. After that, the first child in list order that
    // returns one wins.
    if( action == null )
    {
      // If that fails, ask each child object
      foreach( IUndoableAction childAction in m_actions )
      {
        action = childAction.GetAction( actionType );
        if( action != null )
        {
          break;
        }
      }
    }

    return action;
  }

  /// <summary>
  ///  Adds the specified action to the end of this group.
  /// </summary>
  /// <param name="action">The action to be added.</param>
  public virtual void AddAction( IUndoableAction action )
  {
    // Null actions are silently ignored here and in InsertAtHead.
    if( action != null )
        m_actions.Add( action );
  }

  /// <summary>
  ///  Inserts the specified action at the beginning of this group.
  /// </summary>
  /// <param name="action">The action to be added.</param>
  public virtual void InsertAtHead( IUndoableAction action )
  {
    if( action != null )
        m_actions.Insert( 0, action );
  }

  /// <summary>
  ///  Executes all actions in this group.
  /// </summary>
  public override void Execute()
  {
    // An exception stops the loop, and the actions executed before it are not rolled back.
    foreach( IUndoableAction action in m_actions )
    {
      action.Execute();
    }
  }

  /// <summary>
  ///  Returns true if all child commands can undo their last operation.
  /// </summary>
  public override bool CanUndo()
  {
    // An empty group reports true.
    foreach( IUndoableAction action in m_actions )
    {
      if( !action.CanUndo() )
      {
        return false;
      }
    }

    return true;
  }

  /// <summary>
  ///  Undo the last command executed by each child.
  /// </summary>
  public override bool Undo()
  {
    // If any child cannot undo, nothing is undone and false is returned.
    bool allSucceeded = false;

    if( CanUndo() )
    {
      // Assume the best
      allSucceeded = true;

      // Go in reverse order
      for( int i = m_actions.Count - 1; i >= 0; i-- )
      {
        // Undone last-to-first so later actions are reversed before the ones they followed. A
        // failing child does not stop the rest; it only makes the result false.
        IUndoableAction action = (IUndoableAction)m_actions[ i ];
        if( !action.Undo() )
        {
          allSucceeded = false;
        }
      }
    }

    return allSucceeded;
  }

  /// <summary>
  ///  Returns true if all child commands can redo their last operation.
  /// </summary>
  public override bool CanRedo()
  {
    foreach( IUndoableAction action in m_actions )
    {
      if( !action.CanRedo() )
      {
        return false;
      }
    }

    return true;
  }

  /// <summary>
  ///  Redo the last command executed by each child.
  /// </summary>
  public override bool Redo()
  {
    bool allSucceeded = false;

    // Redo runs in forward order, mirroring Execute, under the same all-or-nothing check as Undo.
    if( CanRedo() )
    {
      allSucceeded = true;

      foreach( IUndoableAction action in m_actions )
      {
		  if( !action.Redo() )
		  {
			  allSucceeded = false;
		  }
      }
    }

    return allSucceeded;
  }

  /// <summary>
  ///  Returns the number of actions in this group.
  /// </summary>
  public virtual int Count
  {
    get
    {
      return m_actions.Count;
    }
  }
}
