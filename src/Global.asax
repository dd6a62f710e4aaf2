<%@ Application Codebehind="Global.asax.cs" Inherits="mypharmacy.MvcApplication" Language="C#" %>
