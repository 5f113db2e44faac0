/*
 * A TzGridEdit whose only change is supplying a TzFilterPersonRole as its filter control.
 */
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzPersonRoleControl : TzGridEdit
    {
        protected override TzFilterControl OnCreateFilterControl()
        {
           return new TzFilterPersonRole();
        }

        public TzPersonRoleControl()
        { 

        }
    }
}
