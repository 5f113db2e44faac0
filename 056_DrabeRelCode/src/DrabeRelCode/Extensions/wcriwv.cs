/*
 * Tracks a running position and a wide-or-standard mode for an owner object, picks that owner's
 * layout, and stamps start and end positions onto the owner's current range. fkxolh resolves the
 * mode and sets up the owner's components, then records the range, and fkxoli advances the
 * position by the same span.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcriwv
    {
        private wcrivu context;
        private int position;
        private bool isWide;
        private bool secondaryFlag;
        private wcrixf standardLayout;
        private wcrixf wideLayout;

        public wcriwv(wcrivu owner)
        {
            context = owner;
            fkxolk();
        }

        /// <summary>
        /// Unless wide mode is already set, it picks the wide layout when mnxekl and mnxekp both
        /// hold, the standard layout when only mnxekn holds, and otherwise reports code 155.
        /// </summary>
        public void fkxolh()
        {
            if (!isWide)
            {
                if (!context.mnxekj && context.mnxekw == null)
                {
                    if (context.mnxekl && context.mnxekp)
                    {
                        context.mnxenf = wideLayout;
                        isWide = true;
                    }
                    else if (context.mnxekn)
                        context.mnxenf = standardLayout;
                    else
                        context.bkkjpn((wcrivw)155);
                }

                context.mnxenc.yqhwcb();
                context.mnxemx.ybuybl();
                if (!context.mnxekf)
                {
                    context.mnxend.wvpttp();
                    if (!context.mnxekj)
                        context.mnxenf.ptwmbh(isWide);
                    context.mnxemy.vvnjmv((wcrixp)(isWide ? 20 : 3));
                    context.mnxemw.guuoxo((wcrixp)3);
                }
            }

            if (context.mnxeju != null)
            {
                context.mnxeju.wfufwp = position;
                // For example, position 4 in wide mode gives 4 to 13; when mnxeke holds and anqyiz
                // returns false, a further 9 or 2 is added, depending on mnxekp.
                context.mnxeju.wfufwq = position + (isWide ? 9 : 2);
                if (context.mnxeke && !context.mnxemz.anqyiz())
                    context.mnxeju.wfufwq += context.mnxekp ? 9 : 2;
            }
        }

        /// <summary>
        /// It moves the position to the base end that fkxolh just computed, so consecutive pairs of
        /// calls produce adjacent ranges.
        /// </summary>
        public void fkxoli()
        {
            if (!context.mnxekj)
                context.mnxenf.ptwmbj();

            // Advances by 9 when wide, 2 otherwise, matching the range span.
            position += isWide ? 9 : 2;
        }

        public bool fkxolj() => isWide;
    }
}
