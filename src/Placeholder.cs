/// <summary>
/// Empty internal class with no members and no behaviour.
/// </summary>
internal class Placeholder
{
}
