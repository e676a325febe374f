/*
 * Contract for tool interaction. It receives mouse moves and clicks, and a drag sequence of start
 * (returning bool), move and end with a command-executed flag, plus key events during the drag.
 */
using System.Drawing;
using System.Windows.Forms;

public interface IItemToolHandler {
    void ItemToolMouseMove(Point point);
    void ItemToolClick(Point p);
    bool ItemToolDragStart(Point pointPos, bool isMouseDrag);
    void ItemToolDragMove(Point nowPos, bool isMouseDrag);
    void ItemToolDragEnd(Point nowPos, bool isMouseDrag, bool cmdExecuted);
    void ItemToolDragKeyDown(KeyEventArgs e);
    void ItemToolDragKeyUp(KeyEventArgs e);
}
