/*
 * Base for named validation rules, each holding a message, an optional UTC cutoff and an ordered
 * list of property rules. vbgysu returns expired when a cutoff is set and either a pair of context
 * flags says so or the cutoff precedes a stamp built from the message; otherwise it returns empty.
 * Subclasses fall back to it after their own checks. uycyaf lets property getters report each read
 * to every added property rule.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract class ValidationRule : upnmey
    {

        private string validationMessage;

        /// <summary>
        /// Null means no cutoff, and vbgysu then returns empty without consulting the context.
        /// </summary>
        private System.Nullable<System.DateTime> validateOnOrAfterUtc;

        public virtual System.Nullable<System.DateTime> xdxcwm
        {
            get
            {
                uycyaf(Name, upnmti.vjwmtr(upnrhr.qvqupl("ShouldValidateOnOrAfterUtc", 60040), upnrho.qvqupb(987)));

                return validateOnOrAfterUtc;
            }
            set
            {
                validateOnOrAfterUtc = value;
            }
        }


        /// <summary>
        /// Gets and sets the validation message.
        /// </summary>
        public virtual string xdxcwl
        {
            get { return validationMessage; }
            set { validationMessage = value; }
        }



        public abstract string Name { get; }



        /// <summary>
        /// Returns the live list itself, so later adds and removes are visible through any sequence
        /// already handed out.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<upnmex> xdxcwk
        {
            get { return propertyRules; }
        }


        private System.Collections.Generic.List<upnmex> propertyRules
            = new System.Collections.Generic.List<upnmex>();


        protected ValidationRule()
        {
        }


        /// <summary>
        /// Validates the object.
        /// </summary>
        /// <param name="context">The context to use for validation.</param>
        /// <param name="type">Type.</param>
        /// <param name="value">The object to validate.</param>
        /// <returns></returns>
        public virtual upnmhi vbgysu(upnmet context, System.Type type, object value)
        {
            // When a cutoff is set, context must be non-null because oodgbr is called on it
            // without a check.
            if (validateOnOrAfterUtc.HasValue)
            {
                var prefix = string.Empty;
                var settings = context.oodgbr(typeof(upnmeo)) as upnmeo;
                if (settings != null)
                {
                    prefix = settings.qttxrc;
                }

                // The stamp is built from the settings prefix (empty when no upnmeo is available),
                // then Name, then the message; a null message adds nothing.
                var message = prefix + Name + xdxcwl;

                // An IOException raised while building or reading the stamp is swallowed, and the
                // method then returns empty instead of failing.
                try
                {
                    var stamp = new upnmko(message);
                    // Both vefhnk.ytmgbz and the settings flag qttxra must be true to force
                    // expired, whatever the dates.
                    if (context.vefhnk != null && context.vefhnk.ytmgbz)
                    {
                        var current = context.oodgbr(typeof(upnmeo)) as upnmeo;
                        if (current != null && current.qttxra)
                        {
                            return upnmhi.expired;
                        }
                    }

                    // Expired only when the cutoff is strictly earlier than the stamp's uxxujp; an
                    // equal value falls through to empty.
                    if (validateOnOrAfterUtc.Value < stamp.uxxujp)
                    {
                        return upnmhi.expired;
                    }
                }
                catch (System.IO.IOException)
                {
                }
            }

            return upnmhi.empty;
        }





        /// <summary>
        /// Adds a property rule.
        /// </summary>
        /// <param name="rule">The rule to add.</param>
        public virtual void uycyad(upnmex rule)
        {
            if (rule == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("rule", 58155), upnrho.qvqupb(988)));
            }

            // The list allows duplicates, so adding the same rule twice makes uycyaf call it
            // twice.
            propertyRules.Add(rule);
        }

        /// <summary>
        /// Removes a property rule
        /// </summary>
        /// <param name="rule">The rule to remove.</param>
        public virtual void uycyae(upnmex rule)
        {
            if (rule == null)

            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("rule", 60376),
                    upnrho.qvqupb(989)));
            }

            // Removes only the first occurrence; removing a rule that was never added does
            // nothing.
            propertyRules.Remove(rule);
        }

        public virtual void uycyaf(params object[] arguments)
        {
            // Rules run in insertion order. If a guafbg call adds or removes rules during this
            // loop, the list enumerator throws InvalidOperationException.
            foreach (var rule in propertyRules)
            {
                rule.guafbg(this, (arguments));
            }
        }
    }
}
