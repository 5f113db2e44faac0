using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
#if !NETSTANDARD1_6
#endif // !NETSTANDARD1_6

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrieh : wcriei
    {
        private IEnumerable<wcrigy> errors;

        public IEnumerable<wcrigy> qqmjpg { get { return this.errors; } }

        public wcrieh(IEnumerable<wcrigy> errors)
            : base(wcrilm.InternalError)
        {
            if (errors != null)
            {
                this.errors = errors;
            }
            else
            {
                throw new ArgumentNullException(nameof(errors));
            }
        }
    }
}
