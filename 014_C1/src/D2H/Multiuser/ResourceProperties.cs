/*
 * Holds one resource's properties in internal fields that callers fill in. Both constructors start
 * it as an unlocked, zero-length non-directory whose state is Unknown.
 */
using System;

namespace C1.D2H.Multiuser
{
    /// <summary>
    /// Resource properties container.
    /// </summary>
    internal class ResourceProperties
    {
        internal bool IsDirectory;
        internal string Address;
        internal long Length;
        internal DateTime LastModified;
        internal ResourceState ResourceState = ResourceState.Unknown;
        internal bool IsLocked;

        internal ResourceProperties():this(String.Empty)
        {
        }
        internal ResourceProperties(string fileName)
        {
            IsDirectory = false;
            Address = fileName;
            Length = 0;
            // LastModified stays at DateTime.MinValue until a caller sets it, and ResourceState
            // keeps its Unknown field initializer.
            LastModified = DateTime.MinValue;
            IsLocked = false;
        }
    }
}
