/*
 * Stores a printer paper size as its kind, width, height and name, and rebuilds a PaperSize from
 * these against a given printer.
 */
using System;
using System.Drawing.Printing;
using Dalriza.Model;

namespace Dalriza.Model.Persistence
{
	[PersistentClass("{5D303C8E-0E5A-4e98-9D75-B6AB65DFF353}", 1, StoreStructureLayout.Fixed)]
	[Serializable]																				   
    public class StorablePaperSize 
	{
		[PersistedField("PaperKind", 0)]
		PaperKind mPaperKind;

		[PersistedField("Height", 0)]
		int mHeight;

		[PersistedField("Width", 0)]
		int mWidth;

		[PersistedField("PaperName", 0)]
		string mPaperName;
		
		public StorablePaperSize()
		{
		}

		public StorablePaperSize(PaperSize size)
		{
			mPaperKind = size.Kind;
			mHeight = size.Height;
			mWidth = size.Width;
			mPaperName = size.PaperName;
		}

		/// <summary>
		/// A Custom kind is rebuilt from the stored name and size. A standard kind returns the
		/// printer's own entry of that kind, and falls back to the stored values when the printer
		/// lists none.
		/// </summary>
		public PaperSize GetPaperSize(PrinterSettings settings)
		{
			if (mPaperKind == PaperKind.Custom)
				return new PaperSize(mPaperName, mWidth, mHeight);

			foreach (PaperSize size in settings.PaperSizes)
			{
				if (size.Kind == mPaperKind)
				{
					return size;
				}
			}
			return new PaperSize(mPaperName, mWidth, mHeight);
		}
	}
}
