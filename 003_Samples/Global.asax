<%@ Application Language="C#" Inherits="Samples.MvcApplication" %>
