/*
 * Binds the generic manager to UserContract, adding no members.
 */
using MzDataAccess;
using MzCommon.PersistanceHandler.PersistanceType;
using MzServiceTickerModel;

namespace MzServiceTickerBusiness
{
    public class UserContractManager : BusinessManager<UserContract>
    {
    }
}
