<%@ WebService Language="C#" Class="HRMCore.WebService.CompanyService" %>
