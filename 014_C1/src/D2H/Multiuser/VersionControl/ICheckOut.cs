/*
 * Check-out operation that reports whether an automatic check-out is needed.
 */
namespace C1.D2H.Multiuser.VersionControl
{
    public interface ICheckOut : IVersionControlOperation
    {
        bool IsAutoCheckoutNeeded { get; }
    }
}
