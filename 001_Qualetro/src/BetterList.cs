/// <summary>
/// Declares an empty generic class with no fields, methods or behaviour.
/// </summary>
public class BetterList<T>
{
}
