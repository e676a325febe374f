/// <summary>
/// Wishes that are neither wanted nor had.
/// </summary>
public class PriorityWishList : WishesPage
{
  protected override MotivationRecordSource WishCollection
  {
    get { return DetailSyncEnabled.DontWantAndDontHaveFilter; }
  }
}
