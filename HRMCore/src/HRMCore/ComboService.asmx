<%@ WebService Language="C#" Class="ComboService" %>
