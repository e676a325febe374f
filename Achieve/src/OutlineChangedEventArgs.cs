/*
 * Event data pairing a change kind with the affected RecordNode for outline-change notifications.
 */
using System;
using System.Windows.Forms;

using Dalriza.Achieve.Outline;



public class OutlineChangedEventArgs : EventArgs
{
	private OutlineChangeType type;
	private RecordNode node;

	public OutlineChangedEventArgs(OutlineChangeType type, RecordNode node)
	{
		this.node = node;
		this.type = type;
	}

	/// <summary>
	/// Returns the node passed to the constructor; both properties stay settable afterwards.
	/// </summary>
	public RecordNode Outline
	{
		get
		{
			return node;
		}
		set 
		{
			node = value;
		}
	}

	public OutlineChangeType ChangeType
	{
		get
		{
			return type;
		}
		set 
		{
			type = value;
		}
	}
}
