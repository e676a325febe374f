/*
 * Contract that takes a CommandInfo, a handle code and a message object, and reports with a bool
 * whether it routed the command.
 */
using Dalriza.Command;

public interface ICommandRouter {
    bool RouteCommand(CommandInfo command, CommandHandleCode chCode, object chMessage);
}
