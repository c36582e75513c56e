using System;
using System.Threading;

namespace MzCommon.ApplicationContext
{
    public static class ApplicationContextHelper
    {
        /// <summary>
        /// Returns the name of the current thread principal's identity, or the machine's user name
        /// when none is set.
        /// </summary>
        public static string GetApplicationUser()
        {
            string name = Thread.CurrentPrincipal?.Identity?.Name;
            return string.IsNullOrEmpty(name) ? Environment.UserName : name;
        }
    }
}
