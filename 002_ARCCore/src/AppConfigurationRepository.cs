/*
 * Static pass-through methods let callers read, list, save and delete ApplicationConfiguration
 * records without holding a database object. Each call forwards its argument to
 * ARCDatabase.Instance and returns that method's result unchanged. The file also declares
 * BrandMismatchException, an exception type with an optional message.
 */
using System;
using System.Collections.Generic;

namespace ARC.Core
{
    public class BrandMismatchException : System.Exception
    {
        public BrandMismatchException() { }
        public BrandMismatchException(string message) : base(message) { }
    }

    /// <summary>
    /// Callers use only the static methods. The constructor is protected, so instances can be
    /// created only inside this class or a subclass.
    /// </summary>
    public class AppConfigurationRepository
    {
        protected static AppConfigurationRepository me;

        static AppConfigurationRepository()
        {
            me = new AppConfigurationRepository();
        }

        protected AppConfigurationRepository()
        {
        }

        public static ApplicationConfiguration GetAppConfiguration(int id)
        {
            return ARCDatabase.Instance.GetConfiguration(id);
        }

        public static IEnumerable<ApplicationConfiguration> GetAppConfigurations()
        {
            return ARCDatabase.Instance.GetConfigurations();
        }

        public static int SaveAppConfiguration(ApplicationConfiguration item)
        {
            return ARCDatabase.Instance.SaveConfiguration(item);
        }

        public static int DeleteAppConfiguration(int id)
        {
            return ARCDatabase.Instance.DeleteConfiguration(id);
        }

        public static int DeleteAllAppConfigurations()
        {
            return ARCDatabase.Instance.DeleteAllConfiguration();
        }

    }
}
