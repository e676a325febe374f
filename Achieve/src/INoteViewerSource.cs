/*
 * Reads and saves the notes of the current item, together with an RTF flag and an item id, and
 * raises an event when the current item changes.
 */
using System;

public interface INoteViewerSource
{
	bool HasCurrentNoteViewerItem{get;}
	
	string GetCurrentNoteViewerItemNotes(ref bool notesAreRTF, ref Object viewerItemID); 

	bool SaveCurrentNoteViewerItemNotes(string rtfNotes, bool isRTF, object viewerItemID);

	event EventHandler CurrentNoteViewerItemChanged;

}
