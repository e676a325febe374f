/*
 * Pairs a rectangle with a Guid; the constructor sets both, and the properties read or replace
 * either value.
 */
using System;
using System.Drawing;

public class ClipEntry
{
	private System.Drawing.Rectangle box;
	private System.Guid docId;

	public System.Drawing.Rectangle Box
	{
		get{return box;}
		set{box = value;}
	}
	public System.Guid DocId
	{
		get{return docId;}
		set{docId = value;}
	}
	public ClipEntry ( System.Drawing.Rectangle boxP, System.Guid docIdP)
	{
		box = boxP;
		docId = docIdP;
	}
}
