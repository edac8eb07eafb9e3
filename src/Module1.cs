/// <summary>
/// Sealed class whose only member is an empty private static method.
/// </summary>
internal sealed class Module1
{
    private static void Initialize()
    {
    }
}
