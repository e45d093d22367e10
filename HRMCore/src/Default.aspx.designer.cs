public partial class Default
{
    protected global::Framework.Controls.PageLinks PageLinks;
}
