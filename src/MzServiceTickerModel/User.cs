using System;

namespace MzServiceTickerModel
{
    public class User : BusinessObject
    {
        /// <summary>
        /// Properties whose values no two stored users may share.
        /// </summary>
        public static string[] Unique = { "Username" };

        public string Username { get; set; }
        public string Password { get; set; }
        public bool PasswordExpired { get; set; }
        public bool Enabled { get; set; }
        public DateTime? LastLogon { get; set; }
    }
}
