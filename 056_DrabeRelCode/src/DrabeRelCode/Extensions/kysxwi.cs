/*
 * Extension methods on kytcxe that test an expression's runtime type, plus oghssh, which uses one
 * of those tests to peel off nested kytdcm wrappers. Each predicate is a single `is` check, so a
 * null expression gives false. oghssh follows the wnmcza member of each wrapper until it reaches
 * an expression that is not a kytdcm.
 */
namespace DrabeRelCode.Extensions
{
    internal static class kysxwi
    {
        /// <summary>
        /// Gets the innermost expression by unwrapping nested wrapper expressions.
        /// </summary>
        public static kytcxe oghssh(this kytcxe expression)
        {
            // The loop body returns on its first pass, so it works only as a null check. A null
            // input skips it and falls through to return null.
            kytcxe current = expression;
            while (current != null)
            {
                if (oghssr(expression))
                {
                    // Recursion handles any nesting depth. For a kytdcm wrapping another kytdcm
                    // that wraps some other expression, two calls unwrap the wrappers and the
                    // third returns the inner expression.
                    return oghssh(((kytdcm)expression).wnmcza);
                }

                return expression;
            }

            return expression;
        }

        /// <summary>
        /// Like every predicate below, this is a plain type test, so it also returns true for any
        /// subclass of the tested type.
        /// </summary>
        public static bool oghssi(this kytcxe expression)
        {
            if (expression is kytcwr)
            {
                return true;
            }
            return false;
        }

        public static bool oghssj(this kytcxe expression)
        {
            if (expression is kytcwv)
            {
                return true;
            }
            return false;
        }

        public static bool oghssk(this kytcxe expression)
        {
            if (expression is kytcxf)
            {
                return true;
            }
            return false;
        }

        public static bool oghssl(this kytcxe expression)
        {
            if (expression is kytcxh)
            {
                return true;
            }
            return false;
        }

        public static bool oghssm(this kytcxe expression)
        {
            if (expression is kytcxk)
            {
                return true;
            }
            return false;
        }

        public static bool oghssn(this kytcxe expression)
        {
            if (expression is kytcxm)
            {
                return true;
            }
            return false;
        }

        public static bool oghsso(this kytcxe expression)
        {
            if (expression is kytcxp)
            {
                return true;
            }
            return false;
        }

        public static bool oghssp(this kytcxe expression)
        {
            if (expression is kytcwq)
            {
                return true;
            }
            return false;
        }

        public static bool oghssq(this kytcxe expression)
        {
            if (expression is kytcxx)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is the test oghssh uses to decide whether an expression is a wrapper to unwrap.
        /// </summary>
        public static bool oghssr(this kytcxe expression)
        {
            if (expression is kytdcm)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null expression, or one of any unrelated type, gives false.
        /// </summary>
        public static bool oghsss(this kytcxe expression)
        {
            if (expression is kytcya)
            {
                return true;
            }
            return false;
        }
    }
}
