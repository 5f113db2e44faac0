/*
 * Decides whether a license key needs an online check, runs that check, and records the outcome in
 * a cached pssbyh held in the static eoctas. awtppw drives the flow: it loads the cached record
 * once, then asks awtpqa whether that record still matches the current key parameters and age
 * limits. If it does not, awtppw calls awtppy to query the server. The answer either raises a
 * LicensingException or leads to awtppz, which builds and saves a new record; a failed request is
 * saved too, with its failure count carried forward by awtpqc and tested by awtpqd.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Iron.BarCode.Extensions;

#nullable enable
internal static class pssbyi
{
    private static readonly string? eoctao = psscez.kwbmiq(822);
    private static readonly string? eoctap = psscez.kwbmiq(213);
    private static readonly string? eoctaq = psscez.kwbmiq(131);
    private static readonly string? eoctar = psscez.kwbmiq(82);
    private const int eoctan = 3;
    private static pssbyh? eoctas;
    /// <summary>
    /// eoctat is overwritten on every awtppw call that gets past the first key test, so it reflects
    /// the last key checked; awtppx also reads it.
    /// </summary>
    private static bool eoctat = psscfa.kwbmit(1) != 0;

    internal static bool awtppw(string? licenseKey, pssbop luck)
    {
        if (pssbzb.hfecnr(licenseKey) || pssbzb.hfecnt(licenseKey))
        {
            return psscfa.kwbmit(0) != 0;
        }
        eoctat = pssbzb.hfecnq(licenseKey);
        bool flag = pssbzb.hfecns(licenseKey);
        if (!pssbzd.adiiag() && !eoctat)
        {
            return psscfa.kwbmit(0) != 0;
        }
        // The record is read from storage only while eoctas is null; later calls reuse the
        // in-memory copy or the one awtppz replaced it with.
        if (eoctas == null)
        {
            eoctas = psscad<pssbyh>.euveda(luck.wdffce, "");
        }
        pssbyp? jronObject = pssbyp.xhrjon(luck.wdffce ?? "", psscaa.gseqhh(licenseKey ?? "", luck));
        pssbzn paramsFromLicenseKey = pssbzn.kijxdg<pssbyh>(licenseKey, jronObject?.hsflfa);
        // When awtpqa returns true the method returns here without a request. The exception is a
        // flag key whose cached Response is not usxhjh (awtpqb false): that case is logged and
        // falls through to the online query.
        if (awtpqa(paramsFromLicenseKey, luck))
        {
            if (flag && !awtpqb())
            {
                IronSoftware.Logger.Log(psscez.kwbmiq(16063) + luck.wdffce + psscez.kwbmiq(15935), (ConsoleColor)psscfa.kwbmit(72));
            }
            else
            {
                return psscfa.kwbmit(0) != 0;
            }
        }
        IronSoftware.Logger.Log(psscez.kwbmiq(15931) + luck.wdffce + psscez.kwbmiq(15935), (ConsoleColor)psscfa.kwbmit(72));
        // The asynchronous request is waited on synchronously through Result, so this call blocks
        // until awtppy completes or its timeout ends it.
        pssbzg? result = awtppy(paramsFromLicenseKey).Result;
        // A null result means the request failed or its body did not parse. For eoctat keys, and
        // for flag keys whose stored failure count passes awtpqd against psscfa.kwbmit(4), this
        // throws. Otherwise a warning may be printed and a record flagged as a failed download is
        // saved.
        if (result == null)
        {
            if (eoctat)
            {
                throw new IronSoftware.Exceptions.LicensingException(pssbyv.niemmy(luck, null));
            }
            if (flag && awtpqd(psscfa.kwbmit(4)))
            {
                throw new IronSoftware.Exceptions.LicensingException(pssbyv.niemmy(luck, null));
            }
            if (flag && !awtpqd(psscfa.kwbmit(4)))
            {
                // num3 is the stored failure count, read as zero when absent, plus the
                // psscfa.kwbmit(0) offset; niemnc shows it alongside the limit.
                int? num = eoctas?.mbdtat;
                int num2 = psscfa.kwbmit(0);
                int num3 = num.GetValueOrDefault() + num2;
                Console.ForegroundColor = (ConsoleColor)psscfa.kwbmit(73);
                Console.WriteLine(pssbyv.niemnc(num3, psscfa.kwbmit(4)));
                Console.ResetColor();
            }
            else if (pssbzb.hfecnt(licenseKey))
            {
                string iwanttousekey = luck.wdffck;
                string? demoLicenseKey = eoctar;
                Console.ForegroundColor = (ConsoleColor)psscfa.kwbmit(73);
                Console.WriteLine(pssbyv.niemnb(iwanttousekey, demoLicenseKey));
                Console.ResetColor();
            }
            awtppz(licenseKey, luck, paramsFromLicenseKey, psscfa.kwbmit(1) != 0);
            return psscfa.kwbmit(0) != 0;
        }
        // A parsed response is tested in this order, and each failing test throws with the
        // server's ylabyo text: an explicit false in ylabyp, then a missing or false ylabyn for
        // eoctat keys, then ylabyr, then ylabys for flag keys.
        if (result.ylabyp.HasValue && !result.ylabyp.Value)
        {
            string message = pssbyv.niemmw(luck, result.ylabyo);
            throw new IronSoftware.Exceptions.LicensingException(message);
        }
        if (eoctat && (!result.ylabyn.HasValue || (result.ylabyn.HasValue && !result.ylabyn.Value)))
        {
            string message2 = pssbyv.niemmx(luck, result.ylabyo);
            throw new IronSoftware.Exceptions.LicensingException(message2);
        }
        if (result.ylabyr)
        {
            string message3 = pssbyv.niemmx(luck, result.ylabyo);
            throw new IronSoftware.Exceptions.LicensingException(message3);
        }
        if (flag && result.ylabys)
        {
            string expirationNumber = pssbyv.niemmz(luck.wdffce, result.ylabyt?.mrejtl ?? psscfa.kwbmit(0), result.ylabyt?.mrejtr ?? eoctaq, result.ylabyo);
            throw new IronSoftware.Exceptions.LicensingException(expirationNumber);
        }
        // Only a response that raised none of the exceptions above reaches this save, with
        // onlineDownloadFail taken from the constant expression.
        awtppz(licenseKey, luck, paramsFromLicenseKey, (psscfa.kwbmit(0) != 0) ? true : false);
        return psscfa.kwbmit(0) != 0;
    }

    /// <summary>
    /// Joins fixed fragments with the product name and luck.wdffcj, falling back to eoctaq when
    /// wdffcj is null; the fragment in the second slot depends on eoctat.
    /// </summary>
    private static string awtppx(pssbop luck)
    {
        string?[] parts = new string?[psscfa.kwbmit(54)];
        parts[psscfa.kwbmit(1)] = psscez.kwbmiq(15536);
        parts[psscfa.kwbmit(0)] = eoctat ? psscez.kwbmiq(15479) : psscez.kwbmiq(15433);
        parts[psscfa.kwbmit(2)] = psscez.kwbmiq(15466);
        parts[psscfa.kwbmit(4)] = luck.wdffce;
        parts[psscfa.kwbmit(3)] = psscez.kwbmiq(15390);
        parts[psscfa.kwbmit(64)] = luck.wdffcj ?? eoctaq;
        parts[psscfa.kwbmit(72)] = psscez.kwbmiq(15704);
        return string.Concat(parts);
    }

    internal static async Task<pssbzg?> awtppy(pssbzn paramsFromLicenseKey)
    {
        // Any exception, such as a timeout or a malformed URI, is caught below, logged, and turned
        // into a null result.
        try
        {
            using HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromSeconds((double)psscfa.kwbmiw(18));
            // The base address comes from the environment variable named by eoctao when that
            // variable is set, otherwise from eoctap. The request path is built from that base
            // plus the query produced by the key parameters.
            string? text = Environment.GetEnvironmentVariable(eoctao ?? "") ?? eoctap;
            string text2 = pssbzd.adiias(text) + paramsFromLicenseKey.kijxdi();
            HttpRequestMessage request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(text + text2)
            };
            // SendAsync does not throw on error status codes, so a non-success response is logged
            // and its body is still parsed.
            HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(psscfa.kwbmit(1) != 0);
            IronSoftware.Logger.Log(psscez.kwbmiq(50) + string.Format(psscez.kwbmiq(430), response.StatusCode), (ConsoleColor)psscfa.kwbmit(72));
            string jsonResponse = await response.Content.ReadAsStringAsync().ConfigureAwait(psscfa.kwbmit(1) != 0);
            string message = pssbzd.adiiaq(jsonResponse);
            pssbzg pssbzg = pssbzg.beivhy(message);
            if (pssbzg == null)
            {
                IronSoftware.Logger.Log(psscez.kwbmiq(335), (ConsoleColor)psscfa.kwbmit(72));
            }
            return pssbzg;
        }
        catch (Exception ex)
        {
            // Before logging, the exception message is passed through adiiar with a dictionary
            // keyed by eoctap.
            string value = pssbzd.adiiar(ex.Message, new Dictionary<string, string> { 
            {
                eoctap ?? "",
                psscez.kwbmiq(280)
            } });
            IronSoftware.Logger.Log(psscez.kwbmiq(315) + value + psscez.kwbmiq(1684), (ConsoleColor)psscfa.kwbmit(72));
        }
        return null;
    }

    private static void awtppz(string? licenseKey, pssbop luck, pssbzn paramsFromLicenseKey, bool onlineDownloadFail)
    {
        IronSoftware.Logger.Log(psscez.kwbmiq(15620) + (onlineDownloadFail ? psscez.kwbmiq(15651) : psscez.kwbmiq(15664)) + psscez.kwbmiq(729) + (onlineDownloadFail ? psscez.kwbmiq(713) : psscez.kwbmiq(717)) + psscez.kwbmiq(710) + luck.wdffce + psscez.kwbmiq(757), (ConsoleColor)psscfa.kwbmit(72));
        // The stored date is the current UTC time plus the key's hfecnw value times
        // psscfa.kwbmit(16) days, or psscfa.kwbmit(0) times that factor when hfecnq is false for
        // the key.
        int num = (pssbzb.hfecnq(licenseKey) ? pssbzb.hfecnw(licenseKey) : psscfa.kwbmit(0));
        DateTime utcNow = DateTime.UtcNow;
        DateTime dateTime = utcNow.AddDays(num * psscfa.kwbmit(16));
        // onlineDownloadFail is passed as the constructor's isOnline argument, so a failed
        // download stores the usxhjh marker. Machine, project and location are copied from the key
        // parameters before euvedc saves the record.
        eoctas = new pssbyh(licenseKey, onlineDownloadFail, luck.wdffce, dateTime, awtpqc(onlineDownloadFail))
        {
            mbdtaq = paramsFromLicenseKey.rdsgvi,
            mbdtar = paramsFromLicenseKey.rdsgvj,
            mbdtas = paramsFromLicenseKey.rdsgvk
        };
        eoctas.euvedc();
    }

    /// <summary>
    /// Checks the cached record in a fixed order and logs the first failure: presence, digest
    /// integrity, product name, app key, machine, project, location, then the age tests okqwmr and
    /// okqwmp. Integrity comes first so the field comparisons only run on a record whose digest
    /// matched.
    /// </summary>
    private static bool awtpqa(pssbzn paramsFromLicenseKey, pssbop luck)
    {
        if (eoctas == null)
        {
            return psscfa.kwbmit(1) != 0;
        }
        if (!eoctas.ximcrx)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(753), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.okqwmi != luck.wdffce)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(736), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.okqwmh != paramsFromLicenseKey.xvnpsu)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(696), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.mbdtaq != paramsFromLicenseKey.rdsgvi)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(595), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.mbdtar != paramsFromLicenseKey.rdsgvj)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(616), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.mbdtas != paramsFromLicenseKey.rdsgvk)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(516), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.okqwmr)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(1021) + string.Format(psscez.kwbmiq(904), eoctas.okqwmk), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        if (eoctas.okqwmp)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(945) + string.Format(psscez.kwbmiq(857), eoctas.okqwmj), (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        IronSoftware.Logger.Log(psscez.kwbmiq(834) + string.Format(psscez.kwbmiq(857), eoctas.okqwmj), (ConsoleColor)psscfa.kwbmit(72));
        return psscfa.kwbmit(0) != 0;
    }

    private static bool awtpqb()
    {
        if (eoctas != null)
        {
            return eoctas.mbdtap == pssbyh.usxhjh;
        }
        return psscfa.kwbmit(1) != 0;
    }

    /// <summary>
    /// Receives the onlineDownloadFail flag. A true argument yields null; otherwise the result is
    /// the previous count (null read as zero) plus psscfa.kwbmit(0), or psscfa.kwbmit(0) alone when
    /// nothing is cached.
    /// </summary>
    private static int? awtpqc(bool isOnline)
    {
        if (isOnline)
        {
            return null;
        }
        if (eoctas != null)
        {
            int? num = eoctas.mbdtat;
            int num2 = psscfa.kwbmit(0);
            return num.GetValueOrDefault() + num2;
        }
        return psscfa.kwbmit(0);
    }

    /// <summary>
    /// Compares the stored failure count with numberOfConnections and returns whether the less-than
    /// outcome, as 0 or 1, equals psscfa.kwbmit(1). For example, a count of 2 against a limit of 4
    /// gives 1. With no record or no count it returns a constant.
    /// </summary>
    private static bool awtpqd(int numberOfConnections)
    {
        if (eoctas != null)
        {
            if (eoctas.mbdtat.HasValue)
            {
                int value = eoctas.mbdtat.Value;
                return (value < numberOfConnections ? 1 : 0) == psscfa.kwbmit(1);
            }
        }
        return psscfa.kwbmit(1) != 0;
    }
}
