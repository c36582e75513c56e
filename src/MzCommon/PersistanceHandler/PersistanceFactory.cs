using System;
using MzCommon.PersistanceHandler.PersistanceType;
using MzDataAccess;

namespace MzCommon.PersistanceHandler
{
    public static class PersistanceFactory<T> where T : class, new()
    {
        /// <summary>
        /// The local database that db/setup.sh makes, unless the setting MZ_CONNECTION_STRING names
        /// another.
        /// </summary>
        public const string DefaultConnectionString =
            "Host=localhost;Database=mzserviceticket;Username=mzserviceticket;Password=mzserviceticket";

        /// <summary>
        /// Returns the storage of T in PostgreSQL.
        /// </summary>
        public static Data<T> GetPersistanceObject()
        {
            return new PostgreSqlData<T>(
                Environment.GetEnvironmentVariable("MZ_CONNECTION_STRING") ?? DefaultConnectionString);
        }
    }
}
