using System.Collections.Generic;

namespace MzDataAccess
{
    /// <summary>
    /// Storage of one record type. Create returns the new id, Update and MarkDeleted the number of
    /// rows changed; Get (null when missing) and List leave out deleted records, and List skips
    /// initialRecord records and takes numRecords of them when these are not -1.
    /// </summary>
    public abstract class Data<T> where T : class, new()
    {
        public abstract int Create(T businessObject);

        public abstract T Get(int id);

        public abstract int Update(int id, T businessObject);

        public abstract int MarkDeleted(int id);

        public abstract List<T> List(
            DataWhereFilter whereFilter = null, DataLikeFilter likeFilter = null,
            DataOrderByFilter orderByFilter = null, int initialRecord = -1, int numRecords = -1);
    }
}
