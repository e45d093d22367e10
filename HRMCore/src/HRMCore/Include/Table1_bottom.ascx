<%@ Control Language="C#" Inherits="HRMCore.Include.Table1_bottom" %>
</td></tr></table>
