/*
 * Defines three internal helpers: a read-only record of a name, content, property map, format
 * version, optional date and encryption flag; a password holder that creates and caches one
 * encryptor and one decryptor; and a lookup wrapper that asks a parent first. The encryptor turns
 * text into UTF-8 bytes, runs them through wcriem.actibr, ciphers them with wcrijo.makalb under a
 * key from wcrilf, and encodes the bytes as a string with wcrikv. The decryptor reverses those
 * steps in the opposite order, so the two must use the same password. The wrapper marks each
 * lookup result with itself through vwgkvr.
 */
using System;
using System.Reflection;
using System.Text;

[assembly: AssemblyVersionAttribute("2020.12.2.0")]
#pragma warning disable 1591

namespace DrabeRelCode.Extensions
{
internal class wcriio
{
    /// <summary>
    /// Exposed through crembr as the same dictionary instance, so callers that change it change
    /// this object's state.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, object> properties;
    private string content;
    private string name;
    private string formatVersion;
    private System.Nullable<System.DateTime> date;
    private bool encrypted;

    public System.Collections.Generic.Dictionary<string, object> crembr
    {
        get {
            return properties;
        }
    }
    public virtual string Name
    {
        get {
            return name;
        }
    }
    public virtual string xkjalv
    {
        get {
            return content;
        }
    }
    /// <summary>
    /// Date is the only value here with a public setter; the others are read-only through their
    /// properties.
    /// </summary>
    public virtual System.Nullable<System.DateTime> crembt
    {
        get {
            return date;
        }
        set {
            date = value;
        }
    }
    public virtual string crembu
    {
        get {
            return formatVersion;
        }
    }
    public virtual bool crembv
    {
        get {
            return encrypted;
        }
    }
    public virtual void poiinz()
    {
    }
    public static readonly string uaxxdx = wcriuv.qibeqg(wcrmyh.sqfrgm("", 60280), wcrmye.sqfrgc(772));
}
internal sealed class wcriit: wcriir, wcriis
{
    private sealed class Encryptor: wcriip
    {
        private string key;
        public Encryptor(string key)
        {
            this.key = key;
        }
        /// <summary>
        /// The two early exits compare a value picked from wcrmye.sqfrgc against zero, chosen by
        /// whether text or key is null or empty. One exit returns an empty string and the other
        /// returns the text unchanged.
        /// </summary>
        public string mvicsb(string text)
        {
            if ((string.IsNullOrEmpty(text) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                return string.Empty;
            }
            if ((string.IsNullOrEmpty(key) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                return text;
            }
            byte[] packed = wcriem.actibr(System.Text.Encoding.UTF8.GetBytes(text));
            wcrijo cipher = new wcrijo();
            wcrilf keyBuilder = new wcrilf(wcrmye.sqfrgc(3));
            // The key bytes go to riuphs with key.Length, the key's character count. The finished
            // key is then read from iyosfl.
            keyBuilder.riuphs(System.Text.Encoding.UTF8.GetBytes(key), wcrmye.sqfrgc(3), key.Length);
            byte[] output = cipher.makalb(packed, keyBuilder.iyosfl);
            wcrikv encoder = new wcrikv();
            return encoder.xxpenc(output);
        }
    }
    private sealed class Decryptor: wcriiq
    {
        private string key;
        public Decryptor(string key)
        {
            this.key = key;
        }
        /// <summary>
        /// Unlike mvicsb, this method has no branch for an empty key. Its wcrikv decoding,
        /// wcrijo.makale and wcriem.actibs calls reverse the encryptor's steps in the opposite
        /// order.
        /// </summary>
        public string uuardg(string text)
        {
            if ((string.IsNullOrEmpty(text) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                return string.Empty;
            }
            wcrikv decoder = new wcrikv();
            byte[] input = decoder.xxpenb(text);
            wcrijo cipher = new wcrijo();
            wcrilf keyBuilder = new wcrilf(wcrmye.sqfrgc(3));
            keyBuilder.riuphs(System.Text.Encoding.UTF8.GetBytes(key), wcrmye.sqfrgc(3), key.Length);
            byte[] output = wcriem.actibs(cipher.makale(input, keyBuilder.iyosfl));
            return System.Text.Encoding.UTF8.GetString(output);
        }
    }
    private string password;
    private wcriip encryptor;
    private wcriiq decryptor;
    /// <summary>
    /// The password is stored only so that the encryptor and decryptor built later can be given it.
    /// </summary>
    public wcriit(string password)
    {
        if ((password != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
        {
            throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59459), wcrmye.sqfrgc(773)));
        }
        this.password = password;
    }
    /// <summary>
    /// The missing flag is 1 when no encryptor is cached. Through wcrmye.sqfrgc it decides whether
    /// a new Encryptor is stored, and the method returns whatever the field holds after that step.
    /// </summary>
    public wcriip msonfd()
    {
        int missing;
        if (encryptor != null)
        {
            missing = 0;
        }
        else
        {
            missing = 1;
        }
        if (((missing != 0?wcrmye.sqfrgc(3): wcrmye.sqfrgc(2)) == 0?0: 1) == 0)
        {
            encryptor = new wcriit.Encryptor(password);
        }
        return encryptor;
    }
    /// <summary>
    /// Follows the same caching steps as msonfd, but for the decryptor field.
    /// </summary>
    public wcriiq msonfe()
    {
        int missing;
        if (decryptor != null)
        {
            missing = 0;
        }
        else
        {
            missing = 1;
        }
        if (((missing != 0?wcrmye.sqfrgc(3): wcrmye.sqfrgc(2)) == 0?0: 1) == 0)
        {
            decryptor = new wcriit.Decryptor(password);
        }
        return decryptor;
    }
}
internal sealed class wcriiu: wcriix, wcrigk
{
    private wcrigp parent;
    private string sourceName;
    private bool enabled;

    public string wogsxd
    {
        get {
            return sourceName;
        }
    }
    public wcriiu(wcrigp parent, string sourceName)
    {
        this.parent = parent;
        this.sourceName = sourceName;
    }
    /// <summary>
    /// The parent is asked first, and base.wtgpsj is asked only when that result fails the null
    /// test. vwgkvr is then called with no null check, so at least one of the two sources must
    /// return an object.
    /// </summary>
    public override wcrilb wtgpsj(string name)
    {
        wcrigp inner = parent;
        wcrilb result = (inner == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) != 0 ? inner.wtgpsj(name) : null;
        if ((result == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
        {
            result = base.wtgpsj(name);
        }
        result.vwgkvr(this);
        return result;
    }
    public override wcrilc wtgpsk(string name)
    {
        wcrigp inner = parent;
        wcrilc result = (inner == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) != 0 ? inner.wtgpsk(name) : null;
        if ((result == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
        {
            result = base.wtgpsk(name);
        }
        result.vwgkvr(this);
        return result;
    }
    /// <summary>
    /// Unlike wtgpsj and wtgpsk, vwgkvr is called here only behind a null test, so a null result
    /// can be returned.
    /// </summary>
    public override wcriiw wtgpsi(string name)
    {
        wcrigp inner = parent;
        wcriiw result = (inner == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) != 0 ? inner.wtgpsi(name) : null;
        if ((result != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
        {
            result = base.wtgpsi(name);
        }
        if ((result != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
        {
            result.vwgkvr(this);
        }
        return result;
    }
    /// <summary>
    /// A result from the parent is returned as it is, and no vwgkvr call tags it with this wrapper.
    /// </summary>
    public override wcrigr rxcwjh(string name)
    {
        wcrigp inner = parent;
        wcrigr result = (inner == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) != 0 ? inner.rxcwjh(name) : null;
        if ((result != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
        {
            return result;
        }
        return base.rxcwjh(name);
    }
    /// <summary>
    /// hnddop and hnddoq set enabled by comparing wcrmye.sqfrgc(2) and wcrmye.sqfrgc(3) with zero.
    /// </summary>
    public void hnddop()
    {
        enabled = wcrmye.sqfrgc(2) != 0;
    }
    public void hnddoq()
    {
        enabled = wcrmye.sqfrgc(3) != 0;
    }
}
}
