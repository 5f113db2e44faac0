/*
 * Checks a license record (orrbcw) against a signed voucher and a set of derived hashes. The
 * constructor fills the instance state that every check relies on: it validates the voucher
 * through a public-key validator, decodes the expiry date, and parses the numeric license id.
 * gmgpgu and gmgpgw run an expiry check followed by the gmgpgv or gmgpgx chain, and turn
 * exceptions into error strings. gmgpgy and gmgpha take a caller-supplied date and return plain
 * booleans from the product-info and signature checks. Most checks pick their key from
 * orrbcb.vxqadm using qyrlux.dveshp as the index.
 */
using System;
using System.Linq;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions;

internal class orratb
{
    /// <summary>
    /// Result of ValidateVoucher; ValidateProductId, ValidateLicenseType and ValidateExpireDate
    /// compare against its Id, Type and ExpireDate.
    /// </summary>
    private readonly Torsavex.Licensing.ana voucher;
    /// <summary>
    /// Decoded from dveshu by ParseExpiryDate; the expiry, duration and signing checks all compare
    /// against it.
    /// </summary>
    private readonly DateTime expiryDate;
    /// <summary>
    /// Digits taken from the last segment of dveshq. They feed the id check, the key-character
    /// choice in BuildInfoToSign and the signature value.
    /// </summary>
    private readonly int licenseId;

    public orrbcw qyrlux;

    /// <summary>
    /// Any failure here throws, so no instance exists with unset voucher, expiryDate or licenseId.
    /// If lfxwxg gives no error text, a fallback string is used.
    /// </summary>
    public orratb(orrbcw licenseInfo)
    {
        qyrlux = licenseInfo;

        if (!orrbcb.lfxwxg(qyrlux.dvesho, out var error))
        {
            throw new LicensingException(error ?? orrbkm.jcomod(52904));
        }

        voucher = ValidateVoucher();
        expiryDate = ParseExpiryDate(qyrlux.dveshu);

        // Splits on a separator from the number table and keeps the final segment. Regex.Match
        // returns an empty Value when nothing matches, and int.Parse then throws a FormatException
        // out of the constructor.
        var lastPart = qyrlux.dveshq.Split((char)orrbkn.jcomog(145)).Last();
        licenseId = int.Parse(System.Text.RegularExpressions.Regex.Match(lastPart, orrbkm.jcomod(52870)).Value);
    }

    /// <summary>
    /// When dveshz is false, the expiry check uses today's part of dvesho.uqotxp and runs before
    /// the gmgpgv chain. Any exception is caught, logged and returned as a false result with an
    /// error.
    /// </summary>
    public bool gmgpgu(orrash product, out string error)
    {
        try
        {
            if (!qyrlux.dveshz)
            {
                if (!ValidateNotExpired(qyrlux.dvesho.uqotxp.Date, product, out error))
                {
                    return false;
                }
            }

            if (!gmgpgv(product, out error))
            {
                return false;
            }
        }
        catch (Exception exception)
        {
            string message;
            // Exceptions whose message contains a certain marker get a message built from dvesho
            // fields and the last three segments of dveshw. Other exceptions get a generic
            // wrapper.
            if (exception.Message.Contains(orrbkm.jcomod(52890)))
            {
                var domain = GetDomain(qyrlux.dveshw);
                message =
                    qyrlux.dvesho.uqotxq
                    + orrbkm.jcomod(52882)
                    + qyrlux.dvesho.uqotxq
                    + orrbkm.jcomod(53107)
                    + domain
                    + orrbkm.jcomod(53085)
                    + qyrlux.dvesho.uqotxr
                    + orrbkm.jcomod(53037);

                IronSoftware.Logger.Log(orrbkm.jcomod(53233) + exception.Message + orrbkm.jcomod(53164), ConsoleColor.DarkYellow);
            }
            else
            {
                message = orrbkm.jcomod(53154) + exception.Message + orrbkm.jcomod(53164);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
            }

            error = orrbcq.htfoqa(product, message);
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// Runs the id, duration and, when dveshy is set, voucher-expiry checks in that order, stopping
    /// at the first failure.
    /// </summary>
    public bool gmgpgv(orrash product, out string error)
    {
        if (!ValidateProductId(product, out error))
        {
            return false;
        }

        if (!ValidateLicenseDuration(product, out error))
        {
            return false;
        }

        if (qyrlux.dveshy && !ValidateExpireDate(product, out error))
        {
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// Like gmgpgu, but only Torsavex.Licensing.ago is caught. Other exceptions, such as a
    /// FormatException from ValidateProductId, reach the caller.
    /// </summary>
    public bool gmgpgw(orrash product, out string error)
    {
        try
        {
            if (!qyrlux.dveshz)
            {
                if (!ValidateNotExpired(qyrlux.dvesho.uqotxp.Date, product, out error))
                {
                    return false;
                }
            }

            if (!gmgpgx(product, out error))
            {
                return false;
            }
        }
        catch (Torsavex.Licensing.ago exception)
        {
            string message;
            if (exception.Message.Contains(orrbkm.jcomod(53145)))
            {
                message =
                    orrbkm.jcomod(51495)
                    + qyrlux.dvesho.uqotxq
                    + orrbkm.jcomod(51513)
                    + string.Format(orrbkm.jcomod(51460), qyrlux.dveshx)
                    + orrbkm.jcomod(51485)
                    + qyrlux.dvesho.uqotxr
                    + orrbkm.jcomod(51476);
            }
            else
            {
                message = orrbkm.jcomod(51670);

                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
            }

            error = orrbcq.htfoqa(product, message);
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// The gmgpgv chain with ValidateLicenseType added after the id check.
    /// </summary>
    public bool gmgpgx(orrash product, out string error)
    {
        if (!ValidateProductId(product, out error))
        {
            return false;
        }

        if (!ValidateLicenseType(product, out error))
        {
            return false;
        }

        if (!ValidateLicenseDuration(product, out error))
        {
            return false;
        }

        if (qyrlux.dveshy && !ValidateExpireDate(product, out error))
        {
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// With dveshz set, the date is ignored and only gmgpgz decides the result.
    /// </summary>
    public bool gmgpgy(DateTime date, orrash product)
    {
        if (!qyrlux.dveshz)
        {
            if (ValidateNotExpired(date, product, out _))
            {
                return gmgpgz();
            }

            return false;
        }

        return gmgpgz();
    }

    /// <summary>
    /// The signature is checked only after the product info matches.
    /// </summary>
    public bool gmgpgz()
    {
        if (IsProductInfoValid())
        {
            return IsSignatureValid();
        }

        return false;
    }

    /// <summary>
    /// Same gating as gmgpgy, but the final step is gmgphb.
    /// </summary>
    public bool gmgpha(DateTime date, orrash product)
    {
        if (!qyrlux.dveshz)
        {
            if (ValidateNotExpired(date, product, out _))
            {
                return gmgphb();
            }

            return false;
        }

        return gmgphb();
    }

    /// <summary>
    /// Returns true when the product info matches but the stored dveshr differs from the hash of
    /// BuildInfoToSign.
    /// </summary>
    public bool gmgphb()
    {
        if (IsProductInfoValid())
        {
            return HasHashMismatch();
        }

        return false;
    }

    private bool HasHashMismatch()
    {
        var b = BuildInfoToSign();
        var c = orrbcr.ypyxhc(b);

        return qyrlux.dveshr != c;
    }

    /// <summary>
    /// The text joins the fields with separators, the reversed dveshs and the segments of dveshw
    /// after its first one. A value derived from licenseId and the product key is appended, and the
    /// hash of the result must equal dvesht.
    /// </summary>
    private bool IsSignatureValid()
    {
        var concatenatedInfoToSignWithSeparator =
            qyrlux.dveshp
            + orrbkm.jcomod(51715)
            + qyrlux.dveshq
            + orrbkm.jcomod(51715)
            + qyrlux.dveshr
            + orrbkm.jcomod(51715)
            + GetReversedKey()
            + orrbkm.jcomod(51940)
            + qyrlux.dveshu
            + orrbkm.jcomod(51715)
            + qyrlux.dveshv
            + orrbkm.jcomod(51715)
            + JoinTrailingParts(qyrlux.dveshw, (char)orrbkn.jcomog(145));
        var fullValue = orrbcr.ypyxhe(licenseId.ToString(orrbkm.jcomod(51960)), orrbcb.vxqadm[qyrlux.dveshp]);
        var pureSignature = orrbcr.ypyxhc(concatenatedInfoToSignWithSeparator + fullValue);

        var bob = qyrlux.dvesht == pureSignature;
        return bob;
    }

    /// <summary>
    /// Hashes the signing info, transforms it with the product key, and requires the result to
    /// equal the voucher's Type.
    /// </summary>
    private bool ValidateLicenseType(orrash product, out string error)
    {
        var c = BuildInfoToSign();
        var d = orrbcr.ypyxhc(c);
        var e = orrbcr.ypyxhf(d, orrbcb.vxqadm[qyrlux.dveshp]);

        if (e != voucher.Type)
        {
            var message = orrbkm.jcomod(51966);
            error = orrbcq.htfoqa(product, message);
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// Unlike IsSignatureValid, this text includes dvesht. After processing with the product key it
    /// must equal the first segment of dveshw.
    /// </summary>
    private bool IsProductInfoValid()
    {
        var concatenatedInfoToSign =
            qyrlux.dveshp
            + orrbkm.jcomod(52066)
            + qyrlux.dveshq
            + orrbkm.jcomod(52066)
            + qyrlux.dveshr
            + orrbkm.jcomod(52066)
            + GetReversedKey()
            + orrbkm.jcomod(52066)
            + qyrlux.dvesht
            + orrbkm.jcomod(52066)
            + qyrlux.dveshu
            + orrbkm.jcomod(52066)
            + qyrlux.dveshv;
        var productInfoDecipered = orrbcr.ypyxhg(concatenatedInfoToSign, orrbcb.vxqadm[qyrlux.dveshp]);

        return productInfoDecipered == qyrlux.dveshw.Split((char)orrbkn.jcomog(145))[0];
    }

    /// <summary>
    /// Three checks run in order, each logging and failing on its own: the voucher must carry an
    /// expire date, that date must lie within a day tolerance of expiryDate, and dveshw must pass
    /// orrbcy.sjykcy.
    /// </summary>
    private bool ValidateExpireDate(orrash product, out string error)
    {

        if (!voucher.ExpireDate.HasValue)
        {
            var message = orrbkm.jcomod(52019);
            error = orrbcq.htfoqa(product, message);
            IronSoftware.Logger.Log(error, ConsoleColor.DarkYellow);
            return false;
        }

        // Both values are known non-null here, so dateRange.Value below cannot throw.
        var dateRange = (voucher.ExpireDate - expiryDate);

        if (Math.Abs(dateRange.Value.TotalDays) > orrbkn.jcomoj(0))
        {
            var message = orrbkm.jcomod(52203);
            error = orrbcq.htfoqa(product, message);
            IronSoftware.Logger.Log(error, ConsoleColor.DarkYellow);
            return false;
        }

        if (!orrbcy.sjykcy(qyrlux.dveshw, orrbkm.jcomod(52163), StringComparison.InvariantCulture))
        {
            var message = orrbkm.jcomod(52165);
            error = orrbcq.htfoqa(product, message);
            IronSoftware.Logger.Log(error, ConsoleColor.DarkYellow);
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// dveshx and the decoded expiryDate may differ by at most the jcomoj(0) tolerance in days, in
    /// either direction.
    /// </summary>
    private bool ValidateLicenseDuration(orrash product, out string error)
    {
        var dateRange = (qyrlux.dveshx - expiryDate);

        if (Math.Abs(dateRange.TotalDays) > orrbkn.jcomoj(0))
        {
            var message = orrbkm.jcomod(52116);
            error = orrbcq.htfoqa(product, message);
            IronSoftware.Logger.Log(error, ConsoleColor.DarkYellow);
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// int.Parse throws if the voucher Id is not numeric. gmgpgu catches that, while gmgpgw lets it
    /// through.
    /// </summary>
    private bool ValidateProductId(orrash product, out string error)
    {
        var d = int.Parse(voucher.Id);
        if (d != licenseId)
        {
            var message = orrbkm.jcomod(50192);
            error = orrbcq.htfoqa(product, message);
            IronSoftware.Logger.Log(error, ConsoleColor.DarkYellow);
            return false;
        }

        error = null;
        return true;
    }

    private bool ValidateNotExpired(DateTime date, orrash product, out string error)
    {
        // Only the date parts are compared, and the check is >=, so a license expiring on day 10
        // already fails when the date given is day 10.
        if (date.Date >= expiryDate.Date)
        {
            var message =
                qyrlux.dvesho.uqotxq
                + orrbkm.jcomod(50376)
                + string.Format(orrbkm.jcomod(50308), qyrlux.dveshm, expiryDate)
                + orrbkm.jcomod(50545)
                + qyrlux.dvesho.uqotxq
                + orrbkm.jcomod(50671)
                + qyrlux.dvesho.uqotxu
                + orrbkm.jcomod(50592);

            error = orrbcq.htfoqa(product, message);
            IronSoftware.Logger.Log(orrbkm.jcomod(50731), ConsoleColor.DarkYellow);
            return false;
        }

        error = null;
        return true;
    }

    /// <summary>
    /// Any failure is logged and rethrown as a LicensingException. Because the constructor calls
    /// this, a bad voucher stops construction.
    /// </summary>
    private Torsavex.Licensing.ana ValidateVoucher()
    {
        try
        {
            var publicKeyDecryption = CreateValidator();
            // Only dveshs is passed; the other two arguments are null.
            var validated = publicKeyDecryption.Validate(qyrlux.dveshs, null, null);

            return validated;
        }
        catch (Exception exception)
        {
            var message = orrbkm.jcomod(50691) + exception.Message
                + orrbkm.jcomod(50884) + orrbcy.sjykdf(qyrlux.dveshm)
                + orrbkm.jcomod(50837);

            IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
            throw new LicensingException(message);
        }
    }

    /// <summary>
    /// The public key is chosen from orrbcb.vxqadn with dveshp as the index, the same index used
    /// for orrbcb.vxqadm.
    /// </summary>
    private Torsavex.Licensing.amz CreateValidator()
    {
        var publicKeyDecryption = new Torsavex.Licensing.amz { PublicKey = orrbcb.vxqadn[qyrlux.dveshp] };
        return publicKeyDecryption;
    }

    /// <summary>
    /// Keeps the last three segments in their original order, so segments s1, s2, s3, s4 give s2,
    /// s3, s4 joined. Fewer than three segments are all kept.
    /// </summary>
    private static string GetDomain(string value)
    {
        var elements = value.Split((char)orrbkn.jcomog(145));
        return string.Join(orrbkm.jcomod(51048), elements.Reverse().Take(3).Reverse().ToArray());
    }

    /// <summary>
    /// Strips a two-character prefix when the value starts with orrbcw.xanhtq, otherwise one
    /// character. It decodes the rest to bytes, reads a double day offset from them, and adds it to
    /// a fixed base date.
    /// </summary>
    private static DateTime ParseExpiryDate(string value)
    {
        try
        {
            var keyWithHyphen = value.StartsWith(orrbcw.xanhtq, StringComparison.InvariantCulture)
                ? value.Substring(2)
                : value.Substring(1);

            // BitConverter reads the first eight bytes in machine byte order and throws if fewer
            // are available. The catch below converts that into a LicensingException.
            var daysSinceExpireDate = BitConverter.ToDouble(orrbcn.qiavtd(keyWithHyphen), 0);

            var expireDateTimeLocal = DateTime.ParseExact(
                orrbkm.jcomod(51054),
                orrbkm.jcomod(50989),
                System.Globalization.CultureInfo.InvariantCulture);

            var lastValidDate = expireDateTimeLocal.AddDays(daysSinceExpireDate);
            return lastValidDate;
        }
        catch (Exception e)
        {
            var message = orrbkm.jcomod(51000) + e.Message
                + orrbkm.jcomod(50954) + value + orrbkm.jcomod(51171);

            IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
            throw new LicensingException(message);
        }
    }

    /// <summary>
    /// Every date is formatted with the invariant culture, so the string and its hash do not depend
    /// on the machine's locale. The key character is picked by licenseId % 4, so id 4521 gives 4521
    /// % 4 = 1, which selects the second character.
    /// </summary>
    private string BuildInfoToSign()
    {
        var concatenatedInfoToSign = string.Format(orrbkm.jcomod(51174), orrbcb.vxqadm[qyrlux.dveshp][licenseId % 4]) +
                                     string.Format(orrbkm.jcomod(51194), licenseId) +
                                     orrbkm.jcomod(51161) + qyrlux.dveshq +
                                     orrbkm.jcomod(51161) + qyrlux.dveshv +
                                     orrbkm.jcomod(51161) + qyrlux.dveshu +
                                     orrbkm.jcomod(51161) + expiryDate.ToString(orrbkm.jcomod(51154), System.Globalization.CultureInfo.InvariantCulture);
        return concatenatedInfoToSign;
    }

    /// <summary>
    /// Drops the first segment and joins the rest, so segments p0, p1, p2 become p1 and p2 with the
    /// formatted joiner between them. A value without the separator yields an empty string.
    /// </summary>
    private static string JoinTrailingParts(string value, char separator)
    {
        var joiner = string.Format(orrbkm.jcomod(51118), separator);
        return string.Join(joiner, value.Split(separator).Skip(1).ToArray());
    }

    /// <summary>
    /// Reverses dveshs character by character. The product-info and signature texts both use this
    /// reversed form.
    /// </summary>
    private string GetReversedKey()
    {
        return new string(qyrlux.dveshs.Reverse().ToArray());
    }
}
