<%@ Control Language="C#" Inherits="HRMCore.Include.Table1_top" %>
<table class="Table1"><tr><td>
