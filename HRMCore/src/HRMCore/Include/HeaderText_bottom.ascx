<%@ Control Language="C#" Inherits="HRMCore.Include.HeaderText_bottom" %>
</div>
