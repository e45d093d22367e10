<%@ Control Language="C#" Inherits="HRMCore.Include.TopMenu2" %>
<asp:XmlDataSource ID="xmlDataSource" runat="server" XPath="/Menus/Menu">
<Transform><xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:template match="/Menus"><Menus><xsl:apply-templates select="Menu" /></Menus></xsl:template>
<xsl:template match="Menu"><Menu Text="{FunctionName}" Enabled="{Frun != 0}"><xsl:attribute name="Url"><xsl:if test="NavigateUrl != ''">~/<xsl:value-of select="NavigateUrl" /></xsl:if></xsl:attribute><xsl:apply-templates select="Menu" /></Menu></xsl:template>
</xsl:stylesheet></Transform>
</asp:XmlDataSource>
<asp:Menu ID="Menu1" runat="server" DataSourceID="xmlDataSource" Orientation="Horizontal">
<DataBindings><asp:MenuItemBinding DataMember="Menu" TextField="Text" NavigateUrlField="Url" EnabledField="Enabled" /></DataBindings>
</asp:Menu>
<asp:Menu ID="Menu" runat="server" />
