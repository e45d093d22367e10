/*
 * Declares an empty public class in this namespace, with no members.
 */
using Framework.Com;


namespace HRMCore.Class.LS
{
    public class UnusedPlaceholder
    {
    }
}
