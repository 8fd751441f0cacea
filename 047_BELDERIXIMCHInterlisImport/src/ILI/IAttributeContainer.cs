using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
  /// <summary>
  /// An container for attributes
  /// </summary>
  public interface IAttributeContainer
  {
    /// <summary>
    /// Gets the identifications of this object.
    /// </summary>
    Identifications Identifications{ get; set; }

    /// <summary>
    /// Gets the attributes of this object.
    /// </summary>
    List<Attribute> Attributes { get; }

    /// <summary>
    /// Adds the attribute.
    /// </summary>
    /// <param name="attribute">The attribute to add.</param>
    void Add(Attribute attribute);
  }
}
