/// <summary>
/// Adds no members to Item, so it behaves exactly as its base class.
/// </summary>
public class DGQL_Item : Item
{

}
