using System.Collections.Generic;

namespace BELDERIX.IM.Metadata.DocumentAdminPages.Models
{
    /// <summary>
    /// One selectable metadata entry, possibly with nested child entries.
    /// </summary>
    internal interface IMetadataItem
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        long Id { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        string Caption { get; }

        string DisplayName { get; }

        string TiffName { get; }

        /// <summary>
        /// Settable, unlike the other properties, so the UI can toggle the entry.
        /// </summary>
        bool Enabled { get; set; }

        // Unter-Layer
        List<IMetadataItem> ChildItems { get; set; }
    }
}
