/*
 * Keeps OptionPageAutofields behaviour under an obsolete name, adding nothing.
 */
using System;

namespace BELDERIX.IM.API.FeatureRules;

[Obsolete("Use OptionPageAutofields instead.")]
public class OptionPageSaveDate : OptionPageAutofields
{
    public OptionPageSaveDate()
    {
    }
}
