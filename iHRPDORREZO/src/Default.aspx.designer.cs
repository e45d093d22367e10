public partial class Default
{
    protected Framework.Controls.PageLinks PageLinks;
}
