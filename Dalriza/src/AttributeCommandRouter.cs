/*
 * Routes UI commands to methods of a target type that carry command, notify, range or data
 * attributes, falling back to a next router when none handles the call. On first use, reflection
 * over the type's declared instance methods builds a table from numeric id to a HandlerRegistry.
 * Each method's parameter list must match its attribute kind, or it is skipped. Dispatch then
 * looks up the command's id and runs the registry group that matches the handle code.
 */
using System;
using System.Collections;
using System.Reflection;
using Dalriza.Command;

public class AttributeCommandRouter
{
    protected Type targetType;
    /// <summary>
    /// Null until the first BuildHandlerTable call; afterwards it maps long ids to HandlerRegistry
    /// objects.
    /// </summary>
    protected Hashtable handlerTable;
    /// <summary>
    /// Next router in the chain, asked only when this one reports the command as unhandled; may be
    /// null.
    /// </summary>
    protected AttributeCommandRouter nextHandler;

    public AttributeCommandRouter(Type type, MethodInvokeHandler unused, AttributeCommandRouter next) { targetType = type; nextHandler = next; }

    public bool Handle(object sender, CommandInfo uiItem, CommandHandleCode code, object customParam)
    {
        // Safe to call on every command, since the table is only built while it is null.
        BuildHandlerTable();
        bool handled = Dispatch(sender, uiItem, code, customParam);
        if (!handled && nextHandler != null) handled = nextHandler.Handle(sender, uiItem, code, customParam);
        return handled;
    }

    public void BuildHandlerTable()
    {
        if (handlerTable == null)
        {
            handlerTable = new Hashtable(10);

            Type type = targetType;
            if (type != null)
            {
                // DeclaredOnly means inherited handler methods are not picked up; public and
                // non-public instance methods both are.
                MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                foreach (MethodInfo method in methods)
                {
                    object[] attributes = method.GetCustomAttributes(false);

                    // A method with several attributes is registered once per attribute, possibly
                    // under several ids.
                    foreach (object attribute in attributes)
                    {
                        if (attribute is CommandAttribute plugin)
                        {
                            RegisterCommandHandler(method, plugin.Id, plugin.UsesCustomParam);
                        }
                        else if (attribute is NotifyAttribute command)
                        {
                            RegisterNotifyHandler(method, command.Id);
                        }
                        else if (attribute is CommandRangeAttribute commandRange)
                        {
                            // The range attribute's Enabled value is passed on as the
                            // custom-parameter flag, which decides the required signature.
                            RegisterCommandHandlerRange(method, commandRange.FirstValue, commandRange.SecondValue, commandRange.Enabled);
                        }
                        else if (attribute is NotifyRangeAttribute pluginRange)
                        {
                            RegisterNotifyHandlerRange(method, pluginRange.First, pluginRange.Last);
                        }
                        else if (attribute is DataAttribute status)
                        {
                            RegisterDataHandler(method, status.Id);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keys are boxed long values, so a lookup matches only a long key with the same value; returns
    /// null when the id is not registered.
    /// </summary>
    protected HandlerRegistry GetHandlerGroup(long key) { return (HandlerRegistry)handlerTable[key]; }

    /// <summary>
    /// Returns false for a null item or an unknown code. CanExecute only reports whether any
    /// handler group exists for the id, without running it. UpdateUI runs the group's action
    /// handlers, Execute runs its query handlers and NotifyEvent runs its validation handlers.
    /// </summary>
    protected bool Dispatch(object sender, CommandInfo uiItem, CommandHandleCode code, object customParam)
    {
        if (uiItem == null) return false;

        if (code == CommandHandleCode.UpdateUI)
        {
            bool handled = false;
            HandlerRegistry handlers = GetHandlerGroup(uiItem.GetId());
            if (handlers != null) handled = handlers.RunActions(sender, null, uiItem, customParam);
            return handled;
        }
        else if (code == CommandHandleCode.CanExecute)
        {
            return GetHandlerGroup(uiItem.GetId()) != null;
        }
        else if (code == CommandHandleCode.Execute)
        {
            bool handled = false;
            HandlerRegistry handlers = GetHandlerGroup(uiItem.GetId());
            if (handlers != null) handled = handlers.RunQueries(sender, null, uiItem, customParam);
            return handled;
        }
        else if (code == CommandHandleCode.NotifyEvent)
        {
            bool handled = false;
            HandlerRegistry handlers = GetHandlerGroup(uiItem.GetId());
            if (handlers != null) handled = handlers.RunValidations(sender, null, uiItem, customParam);
            return handled;
        }
        return false;
    }

    /// <summary>
    /// Without a custom parameter the method must take exactly one CommandInfo; with it, a
    /// CommandInfo and an object. Any other signature is skipped silently.
    /// </summary>
    protected void RegisterCommandHandler(MethodInfo method, long command, bool usesCustomParam)
    {
        ParameterInfo[] par = method.GetParameters();
        if (!usesCustomParam)
        {
            if (par.Length != 1 || par[0].ParameterType != typeof(CommandInfo)) return;
        }
        else
        {
            if (par.Length != 2 || par[0].ParameterType != typeof(CommandInfo) || par[1].ParameterType != typeof(object)) return;
        }

        HandlerRegistry bhList = handlerTable[command] as HandlerRegistry;
        // Creates the group for an id the first time any handler kind is registered under it.
        if (bhList == null) { bhList = new HandlerRegistry(); handlerTable[command] = bhList; }
        if (usesCustomParam) bhList.AddQueryWithValueHandler(method); else bhList.AddQueryHandler(method);
    }

    protected void RegisterCommandHandlerRange(MethodInfo method, long first, long last, bool usesCustomParam)
    {
        // Inclusive range: first 5 and last 7 register ids 5, 6 and 7; first greater than last
        // registers nothing.
        for (long cmd = first; cmd <= last; cmd++) RegisterCommandHandler(method, cmd, usesCustomParam);
    }

    protected void RegisterNotifyHandler(MethodInfo method, long command)
    {
        ParameterInfo[] par = method.GetParameters();
        // Only methods taking a single ActionEventArgs are accepted; they are stored as action
        // handlers.
        if (par.Length != 1 || par[0].ParameterType != typeof(ActionEventArgs)) return;

        HandlerRegistry bhList = handlerTable[command] as HandlerRegistry;
        if (bhList == null) { bhList = new HandlerRegistry(); handlerTable[command] = bhList; }
        bhList.AddActionHandler(method);
    }

    protected void RegisterNotifyHandlerRange(MethodInfo method, long first, long last)
    {
        for (long plugin = first; plugin <= last; plugin++) RegisterNotifyHandler(method, plugin);
    }

    protected void RegisterDataHandler(MethodInfo method, long command)
    {
        ParameterInfo[] par = method.GetParameters();
        // Only methods taking a single CommandEventArgs are accepted; they are stored as
        // validation handlers.
        if (par.Length != 1 || par[0].ParameterType != typeof(CommandEventArgs)) return;

        HandlerRegistry bhList = handlerTable[command] as HandlerRegistry;
        if (bhList == null) { bhList = new HandlerRegistry(); handlerTable[command] = bhList; }
        bhList.AddValidationHandler(method);
    }
}
