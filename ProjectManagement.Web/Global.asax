<%@ Application Inherits="ProjectManagement.Web.MvcApplication" Language="C#" %>
