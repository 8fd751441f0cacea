// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.RuleTriggerEvent: when a feature
// rule runs (OnInsert/OnUpdate are the same moments as Insert/Update).
using System;

namespace Autodesk.Map.IM.FeatureRules
{
    [Flags]
    public enum RuleTriggerEvent
    {
        Insert = 1,
        Update = 2,
        InsertUpdate = Insert | Update,
        OnInsert = Insert,
        OnUpdate = Update,
        BeforeInsert = Insert,
        BeforeUpdate = Update,
        Delete = 4,
        BeforeDelete = Delete,
    }
}
