/*
 * Holds one string and two ArrayList fields, all public and mutable, with no methods.
 */
using System.Web;
using System.Collections;
namespace HRMCore.ELNEBEX
{
    public class ProEval
    {
        public string sProName = "";
        public ArrayList arrS = new ArrayList();
        public ArrayList arrO = new ArrayList();
    }
}
