/*
 * Adds no overrides, so every call runs the base's empty defaults.
 */
namespace Qualetro
{
    public sealed class FabricImpl : AnalyticsImpl
    {
    }
}
