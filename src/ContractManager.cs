/*
 * Binds the generic manager to Contract, adding no members.
 */
using MzDataAccess;
using MzCommon.PersistanceHandler.PersistanceType;
using MzServiceTickerModel;

namespace MzServiceTickerBusiness
{
    public class ContractManager : BusinessManager<Contract>
    {
    }
}
