/*
 * Contract to set a cursor and to go back to the default one.
 */
using System.Windows.Forms;

public interface ICursorController {
    void SetCursor(Cursor cursor);
    void RestoreDefaultCursor();
}
