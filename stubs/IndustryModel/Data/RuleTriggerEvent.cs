// Stand-in for the Industry Model's Autodesk.Map.IM.Data.RuleTriggerEvent: when a feature rule runs
// (OnInsert/OnUpdate and BeforeInsert/BeforeUpdate are the same moments as Insert/Update; the After
// moments follow the write).
using System;

namespace Autodesk.Map.IM.Data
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
        BeforeInsertOrUpdate = Insert | Update,
        AfterInsert = 4,
        AfterUpdate = 8,
        AfterInsertUpdate = AfterInsert | AfterUpdate,
        OnAfterInsertUpdate = AfterInsert | AfterUpdate,
    }
}
