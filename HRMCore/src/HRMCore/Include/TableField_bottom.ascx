<%@ Control Language="C#" Inherits="HRMCore.Include.TableField_bottom" %>
</td></tr></table>
