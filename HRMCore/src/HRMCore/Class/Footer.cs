/*
 * Empty class whose sole member is a constructor that does nothing.
 */
namespace HRMCore.Class
{
    public class Footer
    {
        public Footer()
        {

        }
    }
}
