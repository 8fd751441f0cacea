// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.RelationType: the kind of a
// relation between feature classes, as the callers name it.
namespace Autodesk.Map.IM.Modules.Common.API
{
    public enum RelationType
    {
        OneToMany,
        ONE_TO_MANY,
        OneToManyMatches,
        DependentOneToMany,
        OneToOne,
        oneToOneOptional,
        ManyToOne,
        Composite,
        Composition,
        Aggregation,
        AGGREGATION,
        AssoziationEnd,
        Strong,
        Dependent,
        DependentKeys,
        NonExclusive,
        Multiple,
        MandatoryRelation,
        Manuel,
        Label,
        LabelParcel,
        Parent,
        Children,
        @internal
    }
}
