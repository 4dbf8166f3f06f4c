<%@ Application Codebehind="Global.asax.cs" Inherits="CytaLin.MvcApplication" Language="C#" %>
