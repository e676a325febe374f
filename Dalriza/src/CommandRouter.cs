using System;
using System.Windows.Forms;
using Dalriza.Command;

/// <summary>
///  Routes commands to associated command targets in a pre-designed order.
/// </summary>
/// <remarks>
///  The command is first offered to the active view and its models, then to each
///  parent view, then up the hierarchy of view containers.  If none of these handles
///  it, the model hierarchy passed in is asked, and finally the command handlers
///  registered through attributes.
/// </remarks>
public class CommandRouter
{
	/// <summary>
	/// The attribute-registered handlers are the last resort, asked only when no view, container or
	/// model handled the command.
	/// </summary>
	private AttributeCommandRouter m_handlers;

	public CommandRouter( Type targetType, MethodInvokeHandler invokeHandler, AttributeCommandRouter parentRouter )
	{
		m_handlers = new AttributeCommandRouter( targetType, invokeHandler, parentRouter );
	}

	//------------------------------------------------------------------
	//  Command Routing
	//------------------------------------------------------------------

	/// <summary>
	///  Locates an object that can handle the command.
	/// </summary>
	/// <param name="cmdSource">The Object that created the command.  It is never asked
	///  to handle the command itself.</param>
	/// <param name="app">Holder of the active view.</param>
	/// <param name="model">The model whose hierarchy is asked after the views.</param>
	/// <param name="command">The command.</param>
	/// <param name="responseCode">Used to indicate whether the command was processed, or
	///  whether a status was queried.</param>
	/// <param name="responseData">A command-specific object for query and response; for example,
	/// an object used to get and set the command's state.</param>
	/// <returns>True means the handler was found and available methods of updating the
	/// command were invoked.  False, means a valid handler could not be found or there
	/// are no methods to update the command state.</returns>
	public virtual bool RouteCommand( object cmdSource, IActiveViewHolder app, IModel model, CommandInfo command,
		CommandHandleCode responseCode, object responseData)
	{
		bool handled = false;

		// Determine the "default view" for the command.

		if (app != null)
		{
			IView  view = app.ActiveView;
			if( view != null && view.IsViewValid)
			{
				// Pass the cmd source as the originator so it is not asked again,
				// which protects from infinite recursion.
				handled = RouteToView(view, cmdSource, command, responseCode, responseData );

				// Try all parent views if this view doesn't handle it itself.
				if( !handled )
				{
					// The climb stops at the first invalid parent or at cmdSource, so views above
					// either are never asked.
					for( IView parentView = view.ParentView; !handled && (parentView != null) && parentView.IsViewValid && (parentView != cmdSource);  parentView = parentView.ParentView )
					{
						handled = RouteToView( parentView, cmdSource, command, responseCode, responseData );
					}
				}

				// If not handled up to this view and if its container is not cmdSource, have the container check.
				if( !handled )
				{
					IViewContainer container = view.ViewContainer;
					// Walks up the container chain, stopping at cmdSource. Containers that do not
					// route commands are skipped, not treated as the end of the chain.
					for( ; !handled && container != null && container != cmdSource; container = container.ParentViewContainer )
					{
						// A disposed container ends the climb; its parents are not asked.
						if( container is Control && ((Control)container).IsDisposed )
							break;

						if( container is ICommandRouter )
							handled = ((ICommandRouter)container).RouteCommand( command, responseCode, responseData);
					}
				}
			}
		}

		// Ask the model and its parent models
		for( ; !handled && model != null && model != cmdSource; model = model.ParentModel )
		{
			// This step runs even when there is no active view. The model chain stops at
			// cmdSource, so its parents are not asked either.
			if( model is ICommandRouter )
				handled = ((ICommandRouter)model).RouteCommand(command, responseCode, responseData);
		}

		// If nothing else handles it, handle it ourselves
		if( !handled )
		{
			handled = m_handlers.Handle(cmdSource, command, responseCode, responseData);
		}

		return handled;
	}

	//------------------------------------------------------------------
	//  View Routing
	//------------------------------------------------------------------

protected virtual bool RouteToView(IView view, object cmdSource, CommandInfo command,
		CommandHandleCode responseCode, object responseData)
	{
		bool    handled = false;

		// If the view is the same, don't forward because we'll have infinite recursion.
		if (view is ICommandRouter && (view != cmdSource ) )
		{
			ICommandRouter  handler = (ICommandRouter)view;
			handled = handler.RouteCommand( command, responseCode, responseData );
		}

		// If the view didn't handle it, see if a model will handle it.
		if( !handled )
		{
			for( IModel model = view.Model; !handled && model != null;
				model = model.ParentModel )
			{
				// Unlike the outer model loop, cmdSource is only skipped here, and the models
				// above it are still asked.
				if( model is ICommandRouter && model != cmdSource)
				{
					handled = ((ICommandRouter)model).RouteCommand( command, responseCode, responseData);
				}
			}
		}

		return handled;
	}
}
