/*
 * A global MVC exception filter. It writes each unhandled action exception to NLog, then lets the
 * standard HandleErrorAttribute handling run.
 */
using NLog;
using System;
using System.Web.Mvc;


namespace CytaLin
{
    public class HandleAndLogErrorAttribute : HandleErrorAttribute
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The message holds the full exception text and then its inner exception. The inner part
        /// is blank when there is none.
        /// </summary>
        public override void OnException(ExceptionContext filterContext)
        {
            //Create a log message
            String message = String.Format("Exception     : {0}\nInnerException: {1}",
                                          filterContext.Exception,
                                          filterContext.Exception.InnerException);

            //Log with NLog Logger ...
            Logger.Error(message);

            //... and continue with default action
            base.OnException(filterContext);
        }
    }
}
