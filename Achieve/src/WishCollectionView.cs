/*
 * A wishes page whose collection is DetailSyncEnabled's WantAndDontHaveFilter record source.
 */
using System.Windows.Forms;

public class WishCollectionView : WishesPage
{
    protected override MotivationRecordSource WishCollection
    {
        get { return DetailSyncEnabled.WantAndDontHaveFilter; }
    }
}
