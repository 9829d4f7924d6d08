<%@ Application Codebehind="Global.asax.cs" Inherits="BP_V1.Global" Language="C#" %>
