using System;

namespace C1.D2H.Sandcastle.Xml.Transforms
{
    /// <summary>
    /// The flags enumeration of entity visibility.
    /// </summary>
    [Flags]
    public enum VisibilityFlags
    {
        /// <summary>
        /// Shows the public entity.
        /// </summary>
        /// <remarks>
        ///     Actually, the <b>public</b> keyword.
        /// </remarks>
        Public = 1,

        /// <summary>
        /// Shows the internal entity.
        /// </summary>
        /// <remarks>
        ///     Actually, the <b>internal</b> keyword.
        /// </remarks>
        Internal = 2,

        /// <summary>
        /// Shows the protected entity.
        /// </summary>
        /// <remarks>
        ///     Actually, the <b>protected</b> keyword.
        /// </remarks>
        Protected = 4,

        /// <summary>
        /// Shows the protected internal entity.
        /// </summary>
        /// <remarks>
        ///     Actually, the <b>protected internal</b> keyword.
        /// </remarks>
        ProtectedInternal = 8,

        /// <summary>
        /// Shows the private entity.
        /// </summary>
        /// <remarks>
        ///     Actually, the <b>private</b> keyword.
        /// </remarks>
        Private = 16,

        /// <summary>
        /// Leaves the declaration attributes.
        /// </summary>
        /// <remarks>
        ///     Actually, the <b>[XXX("...")]</b> xml element.
        /// </remarks>
        NoAttribute = 32,

        /// <summary>
        /// Avoids explicit interface implementation.
        /// </summary>
        /// <remarks>
        ///     Hide the complete implementation of an interface within a type.
        /// </remarks>
        NoExplicitInterfaceImplementation = 64,
    }
}
