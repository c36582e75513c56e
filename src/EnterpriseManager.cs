/*
 * Binds the generic manager to Enterprise, adding no members.
 */
using MzDataAccess;
using MzCommon.PersistanceHandler.PersistanceType;
using MzServiceTickerModel;

namespace MzServiceTickerBusiness
{
    public class EnterpriseManager : BusinessManager<Enterprise>
    {
    }
}
