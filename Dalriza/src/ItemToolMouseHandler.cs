/*
 * Turns left-button events from DragController into item-tool calls on the client: hover moves, a
 * click, or drag start, move, end and cancel. The dragStarted flag is set only when the client
 * accepts a drag, and it decides whether the release counts as a click. The Control key state is
 * read at each drag step and passed to the client.
 */
using System.Drawing;
using System.Windows.Forms;

using Dalriza;
using Dalriza.Model;
using Dalriza.Model.Persistence;


	 /// <summary>
	 /// Mouse handling for an item tool: a click adds the item, a drag places it.
	 /// </summary>
	 public class ItemToolMouseHandler : DragController
		 {
		 private bool dragStarted = false;

		 /// <summary>
		 /// The `as` cast hands the base a null client if paletteItem does not implement
		 /// IControllerClient. Right-button drags are turned off.
		 /// </summary>
		 public ItemToolMouseHandler( IItemToolHandler paletteItem ) : base( paletteItem as IControllerClient )
			 {
			 RightButtonDragAllowed = false;
			 }

		 public override void OnMouseMove( ref ControllerMouseEvent args )
			 {
			 // Hover positions go to the client only while no drag is under way, and the base
			 // handler runs afterward in every case.
			 if( this.DragState == DragControllerState.Ready )
				 {
				 this.GetItemToolClient().ItemToolMouseMove( args.Point );
				 }
			 base.OnMouseMove( ref args );
			 }

		 protected override bool OnLeftMouseButtonDown( ref ControllerMouseEvent args )
			 {
			 // a new press starts without a drag, so the release counts as a click until a drag begins.
			 this.dragStarted = false;
			 return base.OnLeftMouseButtonDown( ref args );
			 }

		 protected override void OnLeftMouseButtonUp( ref ControllerMouseEvent args )
			 {
			 // A release after an accepted drag sends no click, but a drag the client refused
			 // still ends in a click. The click reaches the client before the base handles the
			 // release.
			 if( !this.dragStarted )
				 {
				 this.GetItemToolClient().ItemToolClick( args.Point );
				 }
			 base.OnLeftMouseButtonUp( ref args );
			 }

		 protected override bool StartDrag( ref ControllerMouseEvent args )
			 {
			 // The client decides whether to accept, and a refusal leaves dragStarted false.
			 bool accept = this.GetItemToolClient().ItemToolDragStart( args.Point, ( Control.ModifierKeys & Keys.Control ) != 0 );
			 if( accept == true )
				 {
				 this.dragStarted = true;
				 }
			 return accept;
			 }

		 protected override void DragMove( ref ControllerMouseEvent args )
			 {
			 this.GetItemToolClient().ItemToolDragMove( args.Point, ( Control.ModifierKeys & Keys.Control ) != 0 );
			 }

		 protected override void EndDrag( ref ControllerMouseEvent args )
			 {
			 this.GetItemToolClient().ItemToolDragEnd( args.Point, ( Control.ModifierKeys & Keys.Control ) != 0, false );
			 // This marks the event as a finished drag for the base controller.
			 args.DragPerformed = true;
			 }

		 protected override void CancelDrag()
			 {
			 // A cancel sends Point.Empty, no Control key and the cancelled flag set to true.
			 this.GetItemToolClient().ItemToolDragEnd( Point.Empty, false, true );
			 }
		 }
