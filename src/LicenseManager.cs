/*
 * Binds the generic manager to License, adding no members.
 */
using MzCommon.PersistanceHandler.PersistanceType;
using MzServiceTickerModel;
using MzDataAccess;

namespace MzServiceTickerBusiness
{
    public class LicenseManager : BusinessManager<License>
    {
    }
}
