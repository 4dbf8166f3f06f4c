using System.Web;
using System.Web.Mvc;

namespace CytaLin
{
    public class FilterConfig
    {
        /// <summary>
        /// Registered globally, so unhandled exceptions from every MVC action are logged before the
        /// standard error handling.
        /// </summary>
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleAndLogErrorAttribute()); //Adding my NLog Exception Handler to the filters
        }
    }
}
