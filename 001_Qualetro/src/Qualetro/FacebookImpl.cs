/*
 * Adds no overrides, so every call runs the base's empty defaults.
 */
using UnityEngine;

namespace Qualetro
{
    public sealed class FacebookImpl : AnalyticsImpl
    {
    }
}
