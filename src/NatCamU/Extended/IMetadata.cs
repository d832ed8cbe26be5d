/*
 * Read-only metadata item: a region, a timestamp and an untyped supplement object.
 */
using UnityEngine;

namespace NatCamU.Extended
{
    public interface IMetadata
    {
        Rect rect { get; }

        long timestamp { get; }

        object supplement { get; }

        string ToString();
    }
}
