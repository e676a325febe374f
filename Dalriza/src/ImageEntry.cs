/*
 * Pairs an Image with a Guid; the constructor stores the image reference as given, and the
 * properties replace either.
 */
using System;
using System.Drawing;

public class ImageEntry
{
	private System.Drawing.Image icon;
	private System.Guid docId;

	public Image Icon
	{
		get{return icon;}
		set{icon = value;}
	}
	public System.Guid DocId
	{
		get{return docId;}
		set{docId = value;}
	}
	public ImageEntry ( Image imageP, System.Guid docIdP)
	{
		icon = imageP;
		docId = docIdP;
	}

}
