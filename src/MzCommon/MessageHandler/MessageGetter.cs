/*
 * Maps fixed message keys to the English texts that the business layer raises in MzException and
 * hands back through Authenticate's error parameter. The tests fetch the expected text with
 * GetErrorMessage and the same key, so a changed text stays in step with them, but a renamed key
 * breaks every caller that uses it. Most keys follow the pattern of a record type name plus
 * AlreadyExists, NotFound or LazyChange; users have four more, for duplicate usernames and logon
 * refusals.
 */
using System.Collections.Generic;

namespace MzCommon.MessageHandler
{
    public static class MessageGetter
    {
        /// <summary>
        /// Built once when the class is first used and only read afterwards; keys are compared
        /// case-sensitively.
        /// </summary>
        private static readonly Dictionary<string, string> ErrorMessages = new()
        {
            { "ContractAlreadyExists", "The contract already exists." },
            { "ContractNotFound", "The contract was not found." },
            { "ContractLazyChange", "The contract was changed by someone else." },
            { "EnterpriseAlreadyExists", "The enterprise already exists." },
            { "EnterpriseNotFound", "The enterprise was not found." },
            { "EnterpriseLazyChange", "The enterprise was changed by someone else." },
            { "LicenseAlreadyExists", "The license already exists." },
            { "LicenseNotFound", "The license was not found." },
            { "LicenseLazyChange", "The license was changed by someone else." },
            { "LogAlreadyExists", "The log already exists." },
            { "LogNotFound", "The log was not found." },
            { "LogLazyChange", "The log was changed by someone else." },
            { "TicketAlreadyExists", "The ticket already exists." },
            { "TicketNotFound", "The ticket was not found." },
            { "TicketLazyChange", "The ticket was changed by someone else." },
            { "TrackAlreadyExists", "The track already exists." },
            { "TrackNotFound", "The track was not found." },
            { "TrackLazyChange", "The track was changed by someone else." },
            { "UserContractAlreadyExists", "The user contract already exists." },
            { "UserContractNotFound", "The user contract was not found." },
            { "UserContractLazyChange", "The user contract was changed by someone else." },
            { "UserAlreadyExists", "The user already exists." },
            { "UserNotFound", "The user was not found." },
            { "UserLazyChange", "The user was changed by someone else." },
            { "UserDuplicated", "More than one user has this username." },
            { "UserInvalidPassword", "The password is not valid." },
            { "UserPasswordExpired", "The password has expired." },
            { "UserDisabled", "The user is disabled." }
        };

        /// <summary>
        /// Returns the error text stored under the key.
        /// </summary>
        public static string GetErrorMessage(string key)
        {
            // The indexer throws KeyNotFoundException for a key that is not listed and
            // ArgumentNullException for a null key.
            return ErrorMessages[key];
        }
    }
}
