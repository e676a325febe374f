/*
 * Contract for moving an active item in eight directions. Each directional move takes two flags:
 * one to extend the selection and one to step by a page. Two tab-order moves, forward and back,
 * take only the selection flag.
 */
using System.Windows.Forms;

public interface IActiveItemNavigator
{
    void MoveActiveItemUp(bool extendSelection, bool moveByPage);
    void MoveActiveItemDown(bool extendSelection, bool moveByPage);
    void MoveActiveItemLeft(bool extendSelection, bool moveByPage);
    void MoveActiveItemRight(bool extendSelection, bool moveByPage);
    void MoveActiveItemPageUp(bool extendSelection, bool moveByPage);
    void MoveActiveItemPageDown(bool extendSelection, bool moveByPage);
    void MoveActiveItemHome(bool extendSelection, bool moveByPage);
    void MoveActiveItemEnd(bool extendSelection, bool moveByPage);
    void MoveActiveItemTabNext(bool extendSelection);
    void MoveActiveItemTabPrevious(bool extendSelection);
}
