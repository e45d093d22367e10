<%@ Control Language="C#" Inherits="HRMCore.Include.HeaderText_top" %>
<div class="HeaderText">
