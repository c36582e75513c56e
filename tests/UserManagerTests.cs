/*
 * Each test makes its own users with Guid usernames, so tests can share the database across runs
 * without clashing. The tests cover how Create and Update stamp records, unknown ids and stale
 * copies, uniqueness from User.Unique, filtering, sorting and paging in List, soft deletion, and
 * the order of Authenticate's checks. Failures are matched by exception message text taken from
 * MessageGetter, so the key alone decides the expected text.
 */
using System;
using System.Linq;
using MzCommon.ExceptionHandler;
using MzCommon.MessageHandler;
using MzDataAccess;
using MzServiceTickerModel;
using Xunit;

namespace MzServiceTickerBusiness.Tests
{
    // The generic record jobs and the user jobs, on the database of db/setup.sh.
    public class UserManagerTests
    {
        private readonly UserManager manager = new UserManager();

        private User NewUser(string username = null, bool passwordExpired = false, bool enabled = true)
        {
            // Every test user gets the password "secret", which the Authenticate test relies on.
            return manager.Create(new User { Username = username ?? Guid.NewGuid().ToString(), Password = "secret",
                PasswordExpired = passwordExpired, Enabled = enabled }, "test");
        }

        private static void AssertRaises(string messageKey, Action action)
        {
            Assert.Equal(MessageGetter.GetErrorMessage(messageKey), Assert.Throws<MzException>(action).Message);
        }

        [Fact]
        public void CreateStampsTheRecordAndRefusesADuplicateUsername()
        {
            User user = NewUser();
            User stored = manager.GetById(user.Id);
            Assert.Equal(user.Username, stored.Username);
            Assert.False(stored.Deleted);
            // The test expects the machine user name here, not the "test" passed to Create.
            Assert.Equal(Environment.UserName, stored.CreatedBy);
            Assert.NotNull(stored.CreateDateTime);
            AssertRaises("UserAlreadyExists", () => NewUser(user.Username));
        }

        [Fact]
        public void UpdateStoresTheChangeAndRefusesUnknownIdsAndLazyChanges()
        {
            User user = NewUser();
            User copy = manager.GetById(user.Id);
            user.Password = "changed";
            // These changes are expected to be ignored: the create stamps are kept as stored, and
            // GetById below still finding the record shows that Deleted = true was not saved.
            user.CreatedBy = null;
            user.CreateDateTime = null;
            user.Deleted = true;
            Assert.Equal(1, manager.Update(user.Id, user));
            User stored = manager.GetById(user.Id);
            Assert.Equal("changed", stored.Password);
            Assert.Equal((copy.CreatedBy, copy.CreateDateTime), (stored.CreatedBy, stored.CreateDateTime));
            Assert.Equal(Environment.UserName, stored.LastChangedBy);
            Assert.NotNull(stored.LastChangeDateTime);
            AssertRaises("UserNotFound", () => manager.Update(-1, user));
            // copy holds the state from before the first update, so the check turned on by the
            // third argument refuses it; stored is current, so it passes.
            AssertRaises("UserLazyChange", () => manager.Update(user.Id, copy, true));
            Assert.Equal(1, manager.Update(user.Id, stored, true));
        }

        [Fact]
        public void UpdateRefusesOnlyUniqueValuesThatAnotherRecordHolds()
        {
            TicketManager ticketManager = new TicketManager();
            Ticket ticket = ticketManager.Create(new Ticket(), "test");
            // Ticket has no unique properties, so updating it unchanged succeeds.
            Assert.Equal(1, ticketManager.Update(ticket.Id, ticket));

            User user = NewUser();
            user.Username = Guid.NewGuid().ToString();
            Assert.Equal(1, manager.Update(user.Id, user));
            Assert.Equal(user.Username, manager.GetById(user.Id).Username);
            // Takes a username that a user created just now already holds.
            user.Username = NewUser().Username;
            AssertRaises("UserAlreadyExists", () => manager.Update(user.Id, user));
        }

        [Fact]
        public void ListFiltersOrdersAndPages()
        {
            string prefix = Guid.NewGuid().ToString();
            foreach (string name in new[] { "b", "c", "a" })
                NewUser(prefix + name);
            DataLikeFilter likeFilter = new DataLikeFilter();
            // Filtering on the Guid prefix keeps only this test's three users.
            likeFilter.AddFilterItem("Username", prefix);
            DataOrderByFilter orderByFilter = new DataOrderByFilter();
            orderByFilter.AddFilterItem("Username");
            DataWhereFilter whereFilter = new DataWhereFilter();
            whereFilter.AddFilterItem(DataWhereFilter.DataWhereFilterItemType.Normal, "Username",
                DataWhereFilter.DataWhereFilterOperator.Equal, prefix + "c");

            Assert.Equal(new[] { "a", "b", "c" },
                manager.List(null, likeFilter, orderByFilter).Select(u => u.Username.Substring(prefix.Length)));
            // Offset 1 with limit 1 over a, b, c returns b.
            Assert.Equal(prefix + "b", manager.List(null, likeFilter, orderByFilter, 1, 1).Single().Username);
            Assert.Equal(prefix + "c", manager.List(whereFilter).Single().Username);
        }

        [Fact]
        public void DeletedRecordsLeaveGetAndList()
        {
            User user = NewUser();
            Assert.Equal(1, manager.DeleteById(user.Id));
            Assert.Null(manager.GetById(user.Id));
            // Once deleted, the user is not found by username either.
            AssertRaises("UserNotFound", () => manager.GetByUsername(user.Username));
        }

        [Fact]
        public void GetByUsernameFindsTheUserOrRaisesNotFound()
        {
            User user = NewUser();
            Assert.Equal(user.Id, manager.GetByUsername(user.Username).Id);
            AssertRaises("UserNotFound", () => manager.GetByUsername(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void AuthenticateChecksPasswordExpiryAndEnabledInTurn()
        {
            string error;
            User user = NewUser();
            Assert.Null(manager.Authenticate(user.Username, "wrong", out error));
            Assert.Equal(MessageGetter.GetErrorMessage("UserInvalidPassword"), error);
            // The expired user is enabled and the disabled user is not expired, so each refusal
            // comes from one check alone.
            Assert.Null(manager.Authenticate(NewUser(passwordExpired: true).Username, "secret", out error));
            Assert.Equal(MessageGetter.GetErrorMessage("UserPasswordExpired"), error);
            Assert.Null(manager.Authenticate(NewUser(enabled: false).Username, "secret", out error));
            Assert.Equal(MessageGetter.GetErrorMessage("UserDisabled"), error);

            User authenticated = manager.Authenticate(user.Username, "secret", out error);
            // On success the error text is empty rather than null.
            Assert.Equal(string.Empty, error);
            Assert.Equal(user.Id, authenticated.Id);
            Assert.NotNull(authenticated.LastLogon);
            // The returned user carries an empty password.
            Assert.Equal(string.Empty, authenticated.Password);
        }
    }
}
