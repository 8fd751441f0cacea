/*
 * Enumerates three model type choices: none, iliLV03 and iliLV95.
 */
namespace BELDERIX.IM.InterlisCH.HelperForms
{
    public enum ILImodelType
    {
        none,
        iliLV03,
        iliLV95
    }
}
