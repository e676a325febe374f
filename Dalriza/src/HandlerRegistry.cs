/*
 * Keeps four lazily created lists of reflected methods (queries, queries taking a value, actions
 * and validations) and runs each list against a target object. Each Run method calls its methods
 * in the order they were added. It goes through the supplied invoker when there is one and uses
 * plain reflection otherwise. It returns false when its list was never created.
 */
using System.Collections;
using System.Reflection;

public class HandlerRegistry
{
	private ArrayList queryHandlers;

	private ArrayList queryWithValueHandlers;

	private ArrayList actionHandlers;

	private ArrayList validationHandlers;

	public HandlerRegistry()
	{
	}

	public void AddQueryHandler(MethodInfo method)
	{
		if (this.queryHandlers == null)
		{
			this.queryHandlers = new ArrayList();
		}
		this.queryHandlers.Add(method);
	}

	public void AddQueryWithValueHandler(MethodInfo method)
	{
		if (this.queryWithValueHandlers == null)
		{
			this.queryWithValueHandlers = new ArrayList();
		}
		this.queryWithValueHandlers.Add(method);
	}

	public void AddActionHandler(MethodInfo method)
	{
		if (this.actionHandlers == null)
		{
			this.actionHandlers = new ArrayList();
		}
		this.actionHandlers.Add(method);
	}

	public void AddValidationHandler(MethodInfo method)
	{
		if (this.validationHandlers == null)
		{
			this.validationHandlers = new ArrayList();
		}
		this.validationHandlers.Add(method);
	}

	public bool RunQueries(object target, MethodInvokeHandler invoker, CommandInfo command, object value)
	{
		bool result = false;
		object obj;
		object obj2;
		if (this.queryHandlers != null)
		{
			foreach (MethodInfo current in this.queryHandlers)
			{
				obj = null;
				if (invoker != null)
				{
					obj = invoker.Invoke(target, current, new object[]{command});
				}
				else
				{
					obj = current.Invoke(target, new object[]{command});
				}
				// The result is an OR over all handlers, and every handler runs with no early
				// stop; a true return or anything that is not a bool, such as null from a void
				// method, makes it true, so handlers returning false and null give true.
				result |= (!(obj is bool)) ? true : ((bool)obj);
			}
		}
		if (this.queryWithValueHandlers != null)
		{
			foreach (MethodInfo current2 in this.queryWithValueHandlers)
			{
				obj2 = null;
				if (invoker != null)
				{
					// Value handlers receive the command and the value, while plain query handlers
					// receive only the command.
					obj2 = invoker.Invoke(target, current2, new object[]{command, value});
				}
				else
				{
					obj2 = current2.Invoke(target, new object[]{command, value});
				}
				result |= (!(obj2 is bool)) ? true : ((bool)obj2);
			}
		}
		return result;
	}

	public bool RunActions(object target, MethodInvokeHandler invoker, CommandInfo command, object value)
	{
		if (this.actionHandlers != null)
		{
			// One ActionEventArgs is shared by all action handlers, so any of them can mark it
			// handled, and the result reflects its state after the last handler ran.
			ActionEventArgs args = new ActionEventArgs(command, value);
			foreach (MethodInfo current in this.actionHandlers)
			{
				if (invoker != null)
				{
					invoker.Invoke(target, current, new object[]{args});
				}
				else
				{
					current.Invoke(target, new object[]{args});
				}
			}
			return args.IsHandled();
		}
		return false;
	}

	public bool RunValidations(object target, MethodInvokeHandler invoker, CommandInfo command, object value)
	{
		if (this.validationHandlers != null)
		{
			// When value is not a CommandEventArgs, every validation handler receives null and the
			// method returns false.
			CommandEventArgs args = value as CommandEventArgs;
			foreach (MethodInfo current in this.validationHandlers)
			{
				if (invoker != null)
				{
					invoker.Invoke(target, current, new object[]{args});
				}
				else
				{
					current.Invoke(target, new object[]{args});
				}
			}
			return args != null && args.IsHandled();
		}
		return false;
	}
}
