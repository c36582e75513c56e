using System;
using MzCommon.PersistanceHandler.PersistanceType;
using MzDataAccess;

namespace MzCommon.PersistanceHandler
{
    public static class PersistanceFactory<T> where T : class, new()
    {
        /// <summary>
        /// Returns the storage of T in PostgreSQL, in the database of the setting MZ_CONNECTION_STRING
        /// or else in the local one that db/setup.sh makes.
        /// </summary>
        public static Data<T> GetPersistanceObject()
        {
            return new PostgreSqlData<T>(Environment.GetEnvironmentVariable("MZ_CONNECTION_STRING") ??
                "Host=localhost;Database=mzserviceticket;Username=mzserviceticket;Password=mzserviceticket");
        }
    }
}
