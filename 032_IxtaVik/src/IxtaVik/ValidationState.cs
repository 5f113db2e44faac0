/*
 * Two enums list validation sources and validation progress, defaulting to Unknown and
 * NotValidated.
 */
namespace IxtaVik
{
    public enum TzValidatedFrom { Unknown, DBSource, XMLSource, Created, JOURNAL, OriginalSource }

    public enum TzValidationState { NotValidated, NowProcessed, Validated }
}
