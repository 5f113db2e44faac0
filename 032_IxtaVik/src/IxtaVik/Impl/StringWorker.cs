/*
 * Reads consecutive fixed-width fields from one record string, using a cursor that only moves
 * forward. Every getter takes its characters through next, which rejects codes outside 32 to 255,
 * maps the rest through CONVERSION_TABLE and trims the result; the getter then checks the field's
 * kind. Callers must request fields in the record's order and with its lengths. Errors are
 * PaymentDataParsingException values that report the offset where the field starts.
 */
using System;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation.Parser;

namespace IxtaVik.Impl;

public class StringWorker : Constants
{
    private string sourceString;
    private int currentPosition;

    public StringWorker(string sourceString)
    {
        this.sourceString = sourceString;
    }

    private string next(int length)
    {
        // The length expression reduces to length. Substring throws ArgumentOutOfRangeException
        // when a field runs past the end of the string. The cursor moves before the characters are
        // checked, so after an error it already points past the field.
        String substring = sourceString.Substring(currentPosition, (currentPosition + length) - (currentPosition));
        currentPosition += length;
        String convertedString = "";

        // convert string
        char[] chArr = substring.ToCharArray();
        for (int i = 0; i < chArr.Length; i++)
        {
            if (chArr[i] < 32 || chArr[i] > 255)
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "control characters are not permitted");
            }
            // Character c is replaced by the table entry at c - 32, so entry 0 belongs to the
            // space character.
            convertedString += CONVERSION_TABLE[chArr[i] - 32];
        }
        // Trimming strips padding, and a field made only of blanks becomes empty.
        return convertedString.Trim();
    }

    public virtual string getN(int length, bool mustHaveValue)
    {
        String value = next(length);

        if (mustHaveValue && value.Length == 0)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field at position " + (currentPosition - length) + " must have value specified.");
        }

        char[] chArr = value.ToCharArray();
        for (int i = 0; i < chArr.Length; i++)
        {
            if (!char.IsDigit(chArr[i]))
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field [" + value + "] at position " + (currentPosition - length) + " must contain digits only");
            }
        }

        return value;
    }

    public virtual string getX(int length, bool mustHaveValue)
    {
        String value = next(length);

        if (mustHaveValue && value.Length == 0)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field at position " + (currentPosition - length) + " must have value specified.");
        }

        return value;
    }

    public virtual void getBlanks(int length)
    {
        String blanks = next(length);
        // The field passes only if its converted characters are all removed by Trim.
        if (blanks.Length != 0)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field [" + blanks + "] at position " + (currentPosition - length) + " must contain blank characters.");
        }
    }

    public virtual double getDouble(int length)
    {
        String value = getX(length, false);
        if (value.Length == 0)
        {
            // The empty case throws a plain FormatException outside the try, so it is not wrapped
            // here, and AbstractDTALSVParser.parse reports it as INVALID_TRANSACTION_TYPE.
            throw new FormatException("Double string is empty");
        }
        try
        {
            return Util.parseDouble(value);
        }
        catch (FormatException e)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "cannot parse double [" + value + "] at position " + (currentPosition - length), e);
        }
    }

    public virtual int getInt(int length)
    {
        String value = getN(length, false);
        if (value.Length == 0)
        {
            throw new FormatException("Int string is empty");
        }
        try
        {
            // A digit string too large for int throws OverflowException, which is not caught here.
            return int.Parse(value);
        }
        catch (FormatException e)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "cannot parse int [" + value + "] at position " + (currentPosition - length), e);
        }
    }

    public virtual char getChar()
    {
        // A blank character trims to an empty string, so indexing [0] throws
        // IndexOutOfRangeException.
        return getX(1, false).ToCharArray()[0];
    }

    public virtual DateTime getDate()
    {
        // The field is six characters in yyMMdd order. Non-digits fail in getN before the try,
        // while empty or impossible dates become INVALID_DATE_FORMAT.
        String value = getN("yyMMdd".Length, false);
        try
        {
            if (value.Length == 0)
            {
                throw new FormatException("Date string is empty");
            }
            return Util.parseDate(value);
        }
        catch (FormatException e)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATE_FORMAT, "cannot parse date at position " + (currentPosition - "yyMMdd".Length), e);
        }
    }

    public virtual string tail()
    {
        // Consumes everything left, with the same character checks and trimming as any other
        // field.
        return next(sourceString.Length - currentPosition);
    }

    public virtual bool hasNext()
    {
        return ((sourceString.Length - currentPosition) != 0);
    }
}
