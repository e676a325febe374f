/*
 * Contract returning an IController, either for a hit location and client or without arguments.
 */
using System.Drawing;

public interface IControllerProvider {
    IController GetController(Point hitLoc, IControllerClient controllerClient);
    IController GetController();
}
