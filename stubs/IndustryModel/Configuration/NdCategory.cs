// Stand-in for the Industry Model's NdCategory: the categories of numbering domains (ID_NDCATEGORY).
namespace Autodesk.Map.IM.Configuration
{
    public static class NdCategory
    {
        public enum NumberDomainKind
        {
            LandRegisterNumberDomain = 1,
        }
    }
}
