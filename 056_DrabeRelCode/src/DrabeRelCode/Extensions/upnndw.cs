/*
 * Builds a new upnncq, passes it the pofgoc output for source and record.ckvttm() through xqtaks,
 * and returns it.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnndw
    {
        public upnncr pofgoe(upnnaf source, upnndy record)
                {
                        upnncr result = new upnncq();
                        try {
                                result.xqtaks(pofgoc(source, record.ckvttm()));
                        } catch (System.Exception ex) {
                                // Any failure inside the try, including a null record, is rethrown
                                // as a new exception with the original kept as its inner
                                // exception.
                                throw new System.Exception(upnrhr.qvqupl("", 59197), ex);
                        }

                        return result;
                }

    }

}
