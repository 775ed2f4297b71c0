<%@ Application Inherits="Virssa.MvcApplication" Language="C#" %>
