using System.Collections.Generic;

namespace MzDataAccess
{
    /// <summary>
    /// Storage of one record type; Get and List leave out records marked deleted.
    /// </summary>
    public abstract class Data<T> where T : class, new()
    {
        /// <summary>
        /// Stores a new record and returns its id.
        /// </summary>
        public abstract int Create(T businessObject);

        /// <summary>
        /// Returns the record with that id, or null when it is missing or deleted.
        /// </summary>
        public abstract T Get(int id);

        /// <summary>
        /// Writes the record over the one with that id and returns the number of rows changed.
        /// </summary>
        public abstract int Update(int id, T businessObject);

        /// <summary>
        /// Marks the record with that id deleted and returns the number of rows changed.
        /// </summary>
        public abstract int MarkDeleted(int id);

        /// <summary>
        /// Returns the records that pass all filters, skipping initialRecord records and taking
        /// numRecords of them when these are not -1.
        /// </summary>
        public abstract List<T> List(
            DataWhereFilter whereFilter = null, DataLikeFilter likeFilter = null,
            DataOrderByFilter orderByFilter = null, int initialRecord = -1, int numRecords = -1);
    }
}
