/*
 * Serializable class with no members, so an instance carries nothing beyond its type.
 */
using System;

namespace CLIP.eForm.Server.VO
{
    [Serializable]
    public class DataImage
    {
    }
}
