// Stand-in for Ninject.Web.Common with the MVC wiring of Ninject.MVC5: one kernel for the whole
// application, through which MVC creates controllers, and the HTTP modules that the site registers.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Ninject.Activation.Caching;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel
        {
            get { return kernelInstance; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(new NinjectDependencyResolver(kernelInstance));
        }

        public void ShutDown()
        {
            if (kernelInstance != null)
            {
                kernelInstance.Dispose();
                kernelInstance = null;
            }
        }
    }

    public class NinjectDependencyResolver : IDependencyResolver
    {
        private readonly IKernel kernel;

        public NinjectDependencyResolver(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public object GetService(Type serviceType)
        {
            return kernel.TryGet(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return kernel.GetAll(serviceType);
        }
    }

    /// <summary>Releases at the end of each request what the kernel made for that request.</summary>
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.EndRequest += (sender, e) =>
            {
                IKernel kernel = new Bootstrapper().Kernel;
                if (kernel != null)
                {
                    kernel.Components.Get<ICache>().Clear(HttpContext.Current);
                }
            };
        }

        public void Dispose() { }
    }

    /// <summary>Initializes every IHttpModule that is bound in the kernel.</summary>
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            foreach (IHttpModule module in new Bootstrapper().Kernel.GetAll<IHttpModule>())
            {
                module.Init(application);
            }
        }

        public void Dispose() { }
    }

    /// <summary>Injects the kernel's services into the application instance.</summary>
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication application)
        {
            lazyKernel().Inject(application);
        }

        public void Dispose() { }
    }
}
