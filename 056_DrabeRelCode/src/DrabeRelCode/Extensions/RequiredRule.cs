/*
 * Defines a rule named Required that only stores two strings and adds no checks of its own. Its
 * result comes solely from the inherited cutoff check in ValidationRule.vbgysu.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class RequiredRule : ValidationRule
    {

        public string hslpaz
        {
            get
            {
                // Reading either property first notifies the registered property rules, passing
                // the rule name and a label.
                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("ContainerNameExpression", 58098), upnrho.qvqupb(998)));
                return containerNameExpression;
            }
            set
            {
                containerNameExpression = value;
            }
        }



        public string hslpba
        {
            get
            {

                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("ContainerName", 57829), upnrho.qvqupb(999)));

                return containerName;
            }
            set
            {
                containerName = value;
            }
        }




        public override string Name
        {
            get { return upnmti.vjwmtr(upnrhr.qvqupl("Required", 60119), upnrho.qvqupb(997)); }
        }



        private string containerNameExpression;

        private string containerName;


        public RequiredRule()
        {
        }

    }
}
