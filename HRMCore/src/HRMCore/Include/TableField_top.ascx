<%@ Control Language="C#" Inherits="HRMCore.Include.TableField_top" %>
<table class="TableField"><tr><td>
