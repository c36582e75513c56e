/*
 * Generic create, read, update, list and mark-deleted logic for model types, over a Data<T> object
 * taken from PersistanceFactory<T>. Each type is handled by reflection on fixed member names: the
 * Id, Deleted, CreatedBy, CreateDateTime, LastChangedBy and LastChangeDateTime properties, plus an
 * optional public string[] field named Unique that lists properties whose values must not repeat
 * across records. Create and Update run the uniqueness count before writing and stamp audit
 * properties with the application user and local time. Rule breaks throw MzException with a
 * message looked up by the type name plus a suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MzDataAccess;
using MzServiceTickerModel;
using MzCommon.ExceptionHandler;
using MzCommon.PersistanceHandler;
using MzCommon.PersistanceHandler.PersistanceType;
using MzCommon.MessageHandler;

namespace MzServiceTickerBusiness
{
    public class BusinessManager<T> where T : class, new()
    {
        /// <summary>
        /// Obtained from the factory when the manager is constructed; every method below goes
        /// through this same object.
        /// </summary>
        private Data<T> PersistanceDataAccess =
            PersistanceFactory<T>.GetPersistanceObject();

        /// <summary>
        /// Rejects the object when a stored record matches its Unique values, forces Deleted to
        /// false and fills the creation stamps, then persists it and returns the record re-read by
        /// the id the data layer hands back, so callers get stored state rather than their input.
        /// </summary>
        public T Create(T businessObject, string username)
        {
            if (CountUniqueObject(businessObject) != 0)
            {
                string messageKey = businessObject.GetType().Name + "AlreadyExists";
                throw new MzException(MessageGetter.GetErrorMessage(messageKey));
            }

            businessObject.GetType().GetProperty("Deleted").SetValue(businessObject, false);
            businessObject.GetType().GetProperty("CreatedBy").SetValue(businessObject, MzCommon.ApplicationContext.ApplicationContextHelper.GetApplicationUser());
            businessObject.GetType().GetProperty("CreateDateTime").SetValue(businessObject, DateTime.Now);
            int id = PersistanceDataAccess.Create(businessObject);
            return GetById(id);
        }

        /// <summary>
        /// Loads the stored record, optionally checks for a concurrent change, checks uniqueness
        /// against other ids, then copies incoming values onto the stored object and writes it
        /// back, returning the data layer's int unchanged.
        /// </summary>
        public int Update(int id, T businessObject, bool checkLazyChanges = false)
        {
            T businessObjectFromPersistance = GetById(id);
            if (businessObjectFromPersistance == null)
            {
                string messageKey = businessObject.GetType().Name + "NotFound";
                throw new MzException(MessageGetter.GetErrorMessage(messageKey));
            }

            if (checkLazyChanges)
            {
                // The incoming object must carry the same creation and last-change stamps as the
                // stored one; if another save changed LastChangeDateTime since the caller read the
                // record, the update is refused.
                if (!HasSameTrackingData(businessObjectFromPersistance, businessObject))
                {
                    string messageKey = businessObject.GetType().Name + "LazyChange";
                    throw new MzException(MessageGetter.GetErrorMessage(messageKey));
                }
            }

            // Another record (another id) holding the same Unique values blocks the update.
            if (CountUniqueObject(businessObject, id) != 0)
            {
                string messageKey = businessObject.GetType().Name + "AlreadyExists";
                throw new MzException(MessageGetter.GetErrorMessage(messageKey));
            }

            PropertyInfo[] properties = businessObject.GetType().GetProperties();
            object value;
            // Copies every public property from the incoming object but the stored creation stamps
            // and Deleted; the lines below then overwrite the id and the change stamps.
            foreach (PropertyInfo prop in properties)
            {
                if (prop.Name == "CreatedBy" || prop.Name == "CreateDateTime" || prop.Name == "Deleted")
                    continue;
                value = prop.GetValue(businessObject, null);
                businessObjectFromPersistance.GetType().GetProperty(prop.Name).SetValue(businessObjectFromPersistance, value);
            }

            // Forced after the copy, so an incoming object with a different or zero Id still
            // updates record id.
            businessObjectFromPersistance.GetType().GetProperty("Id").SetValue(businessObjectFromPersistance, id);
            // Written after the copy so caller-supplied stamps cannot replace them.
            businessObjectFromPersistance.GetType().GetProperty("LastChangedBy").SetValue(businessObjectFromPersistance, MzCommon.ApplicationContext.ApplicationContextHelper.GetApplicationUser());
            businessObjectFromPersistance.GetType().GetProperty("LastChangeDateTime").SetValue(businessObjectFromPersistance, DateTime.Now);

            return PersistanceDataAccess.Update(id, businessObjectFromPersistance);
        }

        public T GetById(int id)
        {
            return PersistanceDataAccess.Get(id);
        }

        public List<T> List(
            DataWhereFilter whereFilter = null, DataLikeFilter likeFilter = null, DataOrderByFilter
            orderByFilter = null, int initialRecord = -1, int numRecords = -1)
        {
            return PersistanceDataAccess.List(whereFilter, likeFilter, orderByFilter, initialRecord, numRecords);
        }

        /// <summary>
        /// Create is the only method here that sets Deleted, and Update skips it when copying.
        /// </summary>
        public int DeleteById(int id)
        {
            return PersistanceDataAccess.MarkDeleted(id);
        }

        /// <summary>
        /// Returns the number of stored records, other than the one with excludedId, equal on all
        /// Unique fields, or 0 when the type declares none; a Unique field naming a missing property
        /// throws.
        /// </summary>
        private int CountUniqueObject(T businessObject, int excludedId = 0)
        {
            DataWhereFilter whereFilter = new DataWhereFilter();

            // Example: with Unique = { "Code" } and a stored row Code "A1", Id 7, updating Id 5 to
            // Code "A1" counts 1 and is refused, while updating Id 7 itself counts 0.
            FieldInfo uniqueFields = businessObject.GetType().GetField("Unique");
            if (uniqueFields == null)
                return 0;

            // Only an empty array short-circuits to 0; a null one makes Count throw.
            string[] fields = (string[])uniqueFields.GetValue(businessObject);
            if (fields.Count() == 0)
                return 0;

            object value;
            foreach (string field in fields)
            {
                value = businessObject.GetType().GetProperty(field).GetValue(businessObject, null);
                whereFilter.AddFilterItem(
                    DataWhereFilter.DataWhereFilterItemType.Normal, field,
                    DataWhereFilter.DataWhereFilterOperator.Equal, value);
            }

            List<T> listUnique = PersistanceDataAccess.List(whereFilter);
            return listUnique.Count(o => (int)o.GetType().GetProperty("Id").GetValue(o) != excludedId);
        }

        /// <summary>
        /// Sets either the creation pair or the ChangedBy/ChangeDateTime pair from username and
        /// returns the same instance.
        /// </summary>
        private T UpdateObjectChangeTrackingData(
            T businessObject, string username, ObjectChangeTrackingType changeType)
        {
            switch (changeType)
            {
                case ObjectChangeTrackingType.Create:
                    businessObject.GetType().GetProperty("CreatedBy").SetValue(businessObject, username);
                    businessObject.GetType().GetProperty("CreateDateTime").SetValue(businessObject, DateTime.Now);
                    break;
                case ObjectChangeTrackingType.Modify:
                    businessObject.GetType().GetProperty("ChangedBy").SetValue(businessObject, username);
                    businessObject.GetType().GetProperty("ChangeDateTime").SetValue(businessObject, DateTime.Now);
                    break;
            }

            return businessObject;
        }

        /// <summary>
        /// Convert.ToDateTime turns null into DateTime.MinValue, so a date unset on both sides
        /// counts as equal; the string stamps compare by value.
        /// </summary>
        private bool HasSameTrackingData(T businessObject1, T businessObject2)
        {
            if ((string)businessObject1.GetType().GetProperty("CreatedBy").GetValue(businessObject1) !=
                (string)businessObject2.GetType().GetProperty("CreatedBy").GetValue(businessObject2))
                return false;

            if (Convert.ToDateTime(businessObject1.GetType().GetProperty("CreateDateTime").GetValue(businessObject1)) !=
                Convert.ToDateTime(businessObject2.GetType().GetProperty("CreateDateTime").GetValue(businessObject2)))
                return false;

            if ((string)businessObject1.GetType().GetProperty("LastChangedBy").GetValue(businessObject1) !=
                (string)businessObject2.GetType().GetProperty("LastChangedBy").GetValue(businessObject2))
                return false;

            if (Convert.ToDateTime(businessObject1.GetType().GetProperty("LastChangeDateTime").GetValue(businessObject1)) !=
                Convert.ToDateTime(businessObject2.GetType().GetProperty("LastChangeDateTime").GetValue(businessObject2)))
                return false;

            return true;
        }

        public enum ObjectChangeTrackingType
        {
            Create,
            Modify
        }
    }
}
