/*
 * Contract returning a tool controller, either with no arguments or for an item and hit location.
 */
using System.Drawing;

public interface IToolControllerProvider {
    IController GetToolController();
    IController GetToolController(IElementInteraction item, Point hitLoc);
}
