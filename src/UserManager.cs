/*
 * Adds username lookup and login checks to the User manager, built on the inherited List, Update
 * and GetById.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MzDataAccess;
using MzCommon.PersistanceHandler.PersistanceType;
using MzServiceTickerModel;
using MzCommon.MessageHandler;
using MzCommon.ExceptionHandler;

namespace MzServiceTickerBusiness
{
    public class UserManager : BusinessManager<User>
    {
        /// <summary>
        /// Returns the single user with an equal Username, throwing UserDuplicated for several
        /// matches and UserNotFound for none.
        /// </summary>
        public User GetByUsername(string username)
        {
            DataWhereFilter whereFilter = new DataWhereFilter();
            whereFilter.AddFilterItem(DataWhereFilter.DataWhereFilterItemType.Normal,
                "Username", DataWhereFilter.DataWhereFilterOperator.Equal, username);
            List<User> listUsers = List(whereFilter);
            if (listUsers.Count > 1)
                throw new MzException(MessageGetter.GetErrorMessage("UserDuplicated"));
            else if (listUsers.Count < 1)
                throw new MzException(MessageGetter.GetErrorMessage("UserNotFound"));

            return listUsers.First();
        }

        /// <summary>
        /// A failed check returns null with errorMessage set, testing password, then expiry, then
        /// Enabled, so a wrong password is reported first; a missing or duplicated username arrives
        /// as MzException from GetByUsername instead.
        /// </summary>
        public User Authenticate(string username, string password, out string errorMessage)
        {
            errorMessage = string.Empty;

            User user = GetByUsername(username);
            if (user == null)
            {
                errorMessage = MessageGetter.GetErrorMessage("UserNotFound");
                return null;
            }

            if (!MzAlmChecker.MzAlmChecker.IsPasswordValid(password, user.Password))
            {
                errorMessage = MessageGetter.GetErrorMessage("UserInvalidPassword");
                return null;
            }

            if (user.PasswordExpired)
            {
                errorMessage = MessageGetter.GetErrorMessage("UserPasswordExpired");
                return null;
            }

            if (!user.Enabled)
            {
                errorMessage = MessageGetter.GetErrorMessage("UserDisabled");
                return null;
            }

            // Update copies every property but the creation stamps and Deleted, so LastLogon is
            // saved along with fresh change stamps.
            user.LastLogon = DateTime.Now;
            this.Update(user.Id, user);
            // Returns the user freshly read by id, with its password blanked.
            User authenticatedUser = GetById(user.Id);
            // Blanking comes after Update because Update copies Password too; cleared earlier, the
            // stored password would be overwritten.
            authenticatedUser.Password = string.Empty;
            return authenticatedUser;
        }
    }
}
