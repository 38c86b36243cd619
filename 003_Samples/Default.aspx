<%@ Page Language="C#" Inherits="Samples._Default" %>
