<%@ Application Language="C#" Inherits="HRMCore.Global" %>
