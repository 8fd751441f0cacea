/*
 * Holds the master/slave choice; it starts as NotSet until SelectDatamodelOptions writes it.
 */
using BELDERIX.IM.Data.Transfer.Core.Enums;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

public class SelectDatamodelOption
{
    public IndustryModelType SelectedConnectionType { get; set; }

    public SelectDatamodelOption()
    {
        SelectedConnectionType = IndustryModelType.NotSet;
    }
}
