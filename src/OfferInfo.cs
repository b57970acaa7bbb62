/// <summary>
/// Held by Globals; its contents belong to parts of the game that are not in this repository.
/// </summary>
public class OfferInfo
{
}
