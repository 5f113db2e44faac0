/*
 * Builds a report descriptor from a serialized report string. Create reads a metadata object
 * through shycmp.gtlhvv and requires a name at key byte.MaxValue and a format marker at key 3
 * equal to vatkim. It then reads an optional date from key 5 and an encrypted flag from key 4. If
 * the report is encrypted and a password is given, the table of content at key 1 is decrypted by
 * shyclp's decryptor, read again and written back as unencrypted. The parameter entries under key
 * 0 of the table of content are then copied into dqbuwt.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal class shyclk
    {
        /// <summary>
        /// Filled only by Create; it stays empty for an encrypted report opened without a password.
        /// </summary>
        private Dictionary<string, object> parameters;
        /// <summary>
        /// Holds the whole report string passed to Create, or the metadata's ToString result after
        /// a successful decryption.
        /// </summary>
        private string summary;
        private string name;
        private string format;
        private bool isEncrypted;

        public Dictionary<string, object> dqbuwt
        {
            get
            {
                return this.parameters;
            }
        }
        public virtual string Name
        {
            get
            {
                return this.name;
            }
        }
        public virtual string tbdroy
        {
            get
            {
                return this.summary;
            }
        }
        /// <summary>
        /// Set only when the metadata value at key 5 parses as a date, so it stays null otherwise.
        /// </summary>
        public virtual DateTime? dqbuwv
        {
            get;
            set;
        }
        public virtual string dqbuww
        {
            get
            {
                return this.format;
            }
        }
        public virtual bool dqbuwx
        {
            get
            {
                return this.isEncrypted;
            }
        }
        /// <summary>
        /// Uses an empty summary, not null.
        /// </summary>
        public shyclk(string name) : this(name, string.Empty)
        {
        }
        public shyclk(string name, string summary)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            this.name = name;
            this.parameters = new Dictionary<string, object>();
            // Every instance reports the same format marker that Create requires at metadata key
            // 3.
            this.format = vatkim;
            this.summary = summary;
        }
        public static shyclk Create(string report, string password = null)
        {
            if (report == null)
            {
                throw new ArgumentNullException(nameof(report));
            }
            // A result of any type other than shycms becomes null here and is rejected as an
            // invalid report.
            shycms metadata = shycmp.gtlhvv(report) as shycms;
            if (metadata == null)
            {
                throw new ArgumentException(nameof(report));
            }
            string name = (string)metadata[byte.MaxValue];
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(nameof(name));
            }
            if ((string)metadata[3] != vatkim)
            {
                throw new ArgumentException(nameof(report));
            }
            shyclk result = new shyclk(name, report);
            DateTime created;
            // TryParse returns false on a null or unparsable value, so a missing date is not an
            // error.
            if (DateTime.TryParse((string)metadata[5], out created))
            {
                result.dqbuwv = new DateTime?(created);
            }
            // The cast throws if the value at key 4 is not a boxed bool.
            bool encrypted = (bool)metadata[4];
            result.isEncrypted = encrypted;
            object tableOfContent = metadata[1];
            if (tableOfContent == null)
            {
                throw new ArgumentException("REPORT.TableOfContent");
            }
            if (encrypted)
            {
                if (string.IsNullOrEmpty(password))
                {
                    // Without a password the descriptor is returned early: it stays encrypted and
                    // has no parameters.
                    return result;
                }
                // If key 1 is not a string, decryption is skipped and the value is handled by the
                // parameter step below.
                string text = tableOfContent as string;
                if (text != null)
                {
                    shyclm decryptor = new shyclp(password).xwribo();
                    if (decryptor != null)
                    {
                        try
                        {
                            text = decryptor.ontcdc(text);
                        }
                        catch (Exception)
                        {
                            // A failure while decrypting, for example a wrong password, surfaces
                            // here as InvalidOperationException.
                            throw new InvalidOperationException("Could not deserialize the report's summary using supplied password.");
                        }
                    }
                    try
                    {
                        tableOfContent = (shycms)shycmp.gtlhvv(text);
                        // The summary is taken from the metadata before keys 1 and 4 are rewritten
                        // on the next lines.
                        result.summary = metadata.ToString();
                        metadata[1] = tableOfContent;
                        metadata[4] = false;
                        result.isEncrypted = false;
                        metadata.hauljr = text.Contains(vatkim);
                    }
                    catch (Exception innerException)
                    {
                        throw new InvalidOperationException("Could not deserialize the report's table of content using supplied password.", innerException);
                    }
                }
            }
            try
            {
                shycms contents = tableOfContent as shycms;
                if (contents != null)
                {
                    shycms reportParameters = contents[0] as shycms;
                    if (reportParameters != null)
                    {
                        foreach (shycmq current in reportParameters)
                        {
                            // A duplicate or null key makes Add throw, and the catch below wraps
                            // that in InvalidOperationException.
                            result.dqbuwt.Add(current.jothds, current.jothdt);
                        }
                    }
                }
            }
            catch (Exception innerException)
            {
                throw new InvalidOperationException("Could not load the remote hosted report.", innerException);
            }
            return result;
        }
        public virtual void xurlcg()
        {
        }
        public static readonly string vatkim = "RemotelyHostedReportsV1.iblib";
    }
}
