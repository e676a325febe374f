/*
 * Contract returning an opaque context-menu memento for a mouse location and controller client.
 */
using System.Drawing;

public interface IContextMenuProvider {
    object GetContextMenuMemento(Point mouseLocation, IControllerClient controllerClient);
}
