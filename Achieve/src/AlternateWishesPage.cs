/*
 * Wishes page whose grid binds to the form's TypedInformationForm source, the collection filtered
 * to the DontWantAndHave motivation type.
 */
using Dalriza;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

	public class AlternateWishesPage : WishesPage
	{
		#region Constructors
			public AlternateWishesPage()
			{
			}
		#endregion Constructors

		#region Protected
			protected override MotivationRecordSource WishCollection
			{
				get { return DetailSyncEnabled.TypedInformationForm; }
			}
			#endregion Protected
		}
