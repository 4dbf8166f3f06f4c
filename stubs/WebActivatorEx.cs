// Stand-in for WebActivatorEx: runs the methods that the site's assembly names in its
// PreApplicationStartMethod attributes before the application starts, and those in its
// ApplicationShutdownMethod attributes when the application's domain unloads.
using System;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : StartMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : StartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public abstract class StartMethodAttribute : Attribute
    {
        private readonly Type type;
        private readonly string methodName;

        protected StartMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void Invoke()
        {
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            var assemblies = BuildManager.GetReferencedAssemblies().Cast<Assembly>().ToList();
            // Methods run in the order reflection returns the attributes, because this stub has no
            // Order property to sort them by, unlike WebActivatorEx.
            foreach (var start in assemblies.SelectMany(a => a.GetCustomAttributes<PreApplicationStartMethodAttribute>()))
            {
                start.Invoke();
            }
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in assemblies.SelectMany(a => a.GetCustomAttributes<ApplicationShutdownMethodAttribute>()))
                {
                    stop.Invoke();
                }
            };
        }
    }
}
