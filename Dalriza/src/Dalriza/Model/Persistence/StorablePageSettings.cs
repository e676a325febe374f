using System;
using System.Drawing.Printing;
using Dalriza.Model;

namespace Dalriza.Model.Persistence
{
	/// <summary>
	/// A view's page setup as kept in its preferences: orientation, margins, colour, paper size and
	/// paper source (the last two through StorablePaperSize / StorablePaperSource).
	/// </summary>
	[PersistentClass("{EEB09827-60DD-4A74-8265-AABFE91E3996}", 1, StoreStructureLayout.Fixed)]
	[Serializable]
	public class StorablePageSettings
	{
		[PersistedField("Landscape", 0)]
		bool mLandscape;

		[PersistedField("Color", 0)]
		bool mColor;

		[PersistedField("Left", 0)]
		int mLeft;

		[PersistedField("Right", 0)]
		int mRight;

		[PersistedField("Top", 0)]
		int mTop;

		[PersistedField("Bottom", 0)]
		int mBottom;

		[PersistedField("PaperSize", 0)]
		StorablePaperSize mPaperSize;

		[PersistedField("PaperSource", 0)]
		StorablePaperSource mPaperSource;

		public StorablePageSettings()
		{
		}

		public StorablePageSettings(PageSettings settings)
		{
			mLandscape = settings.Landscape;
			mColor = settings.Color;
			mLeft = settings.Margins.Left;
			mRight = settings.Margins.Right;
			mTop = settings.Margins.Top;
			mBottom = settings.Margins.Bottom;
			mPaperSize = new StorablePaperSize(settings.PaperSize);
			mPaperSource = new StorablePaperSource(settings.PaperSource);
		}

		/// <summary>
		/// The stored page setup on the given printer.
		/// </summary>
		public PageSettings GetPageSettings(PrinterSettings printerSettings)
		{
			PageSettings settings = new PageSettings(printerSettings);

			settings.Landscape = mLandscape;
			settings.Color = mColor;
			settings.Margins = new Margins(mLeft, mRight, mTop, mBottom);
			if (mPaperSize != null)
				settings.PaperSize = mPaperSize.GetPaperSize(printerSettings);
			if (mPaperSource != null)
				settings.PaperSource = mPaperSource.GetPaperSource(printerSettings);
			return settings;
		}
	}
}
