/*
 * Internal enum of seven date and time kinds: XML, INTERLIS and year variants.
 */
using BELDERIX.IM.CH.Interlis2.ILIDataType;
using BELDERIX.API.Core;

namespace BELDERIX.IM.CH.Interlis2.ILIDataType
{
    enum DateTimeType { XMLTime, XMLDate, XMLDateTime, INTERLIS_1_DATE, Year, GregorianYear, SIA405Year };
}
