/// <summary>
/// Wishes that are both wanted and had.
/// </summary>
public class CandidateWishList : WishesPage
{
  protected override MotivationRecordSource WishCollection
  {
    get { return DetailSyncEnabled.WantAndHaveFilter; }
  }
}
