namespace MzAlmChecker
{
    public static class MzAlmChecker
    {
        /// <summary>
        /// Passwords are stored as given, so a password is valid when it equals the stored one.
        /// </summary>
        public static bool IsPasswordValid(string password, string storedPassword)
        {
            return password == storedPassword;
        }
    }
}
