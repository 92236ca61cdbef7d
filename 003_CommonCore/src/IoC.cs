using Autofac;

namespace Common.Core
{
    public class IoC
    {
        /// <summary>
        /// The IoC Container
        /// </summary>
        public static IContainer IoCContainer;        
    }
}
