/*
 * Reads license key text into StringLicense objects and keeps the signature details found along
 * the way. vmwjpm is the entry point: it fills a new list through aicigs and swaps that list in
 * only if parsing succeeds. Most section readers first read a presence mask from the kysybp input.
 * They then read only the fields whose bits are set, always in ascending bit order, because each
 * read consumes the next value from the input. Restrictions are chosen by a numeric type code.
 * Custom restrictions and signature providers come from the factory in wohmth, and the chosen
 * provider and signature bytes are stored in wohmtj and wohmtm for later reads through the public
 * properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class kysxzt : kysxyj
    {
        public ISignatureProvider xbrmdq => wohmtj;

        /// <summary>
        /// Returns the same array as xbrmdt: both read wohmtm, which aiciht fills.
        /// </summary>
        public byte[] xbrmdr => wohmtm;

        public byte[] xbrmds => wohmtl;

        public byte[] xbrmdt => wohmtm;

        /// <summary>
        /// True only when signature bytes were captured and the array is not empty; null and zero
        /// length both give false.
        /// </summary>
        public bool xbrmdu => (wohmtm?.Length ?? 0) > 0;

        /// <summary>
        /// Starts as StringLicense.DefaultMaskSize in the constructor, and callers may change it.
        /// </summary>
        public int xbrmdv
        {
            get => wohmtn;
            set => wohmtn = value;
        }

        /// <summary>
        /// Exposes the live list. vmwjpm replaces the whole list on success, so a reference taken
        /// earlier keeps the old contents.
        /// </summary>
        public IList<ILicense> xbrmdw => wohmtk;

        IEnumerable<ILicense> kysxyj.xbrmdx => xbrmdw;

        private ILicenseFactory wohmth;

        private IEncoding wohmti;

        private ISignatureProvider wohmtj;

        private List<ILicense> wohmtk;

        private byte[] wohmtl;

        private byte[] wohmtm;

        private int wohmtn;

        /// <summary>
        /// Chains to the two-argument constructor with a null encoding.
        /// </summary>
        public kysxzt(ILicenseFactory factory)
            : this(factory, encoding: null)
        {
        }

        /// <summary>
        /// The factory may be null. The readers then build Field and Feature objects directly, and
        /// aicihs returns no signature provider.
        /// </summary>
        public kysxzt(ILicenseFactory factory, IEncoding encoding)
        {
            wohmtn = StringLicense.DefaultMaskSize;
            wohmth = factory;
            wohmtk = new List<ILicense>();
            wohmti = encoding;
        }

        /// <summary>
        /// A null key is rejected before any state changes. Parsed licenses go into a local list,
        /// so when parsing fails the previously loaded licenses in wohmtk stay as they were.
        /// </summary>
        public void vmwjpm(string ashk)
        {
            if (ashk == null)
            {
                throw new ArgumentNullException(nameof(ashk));
            }
            List<ILicense> list = new List<ILicense>();
            try
            {
                aicigs(list, ashk);
                wohmtk = list;
            }
            catch (Exception innerException)
            {
                // Library license exceptions pass through unchanged. Any other exception is handed
                // to kysybc.ydjgie.mdpusj, and whatever that returns is thrown, with the original
                // as its inner exception.
                if (innerException is TorsavexLicenseException)
                {
                    throw;
                }
                throw kysybc.ydjgie.mdpusj(innerException);
            }
        }

        /// <summary>
        /// Runs in two steps: the key passes through aicigt, and the resulting text is parsed by
        /// aicigu into the given list.
        /// </summary>
        private void aicigs(List<ILicense> licenses, string licenseKey)
        {
            string text = aicigt(licenseKey);
            aicigu(licenses, text);
        }

        /// <summary>
        /// Reads a four-bit mask. Bits 0 to 3 select Id, IssueDate, ExpireDate and Type, in that
        /// order. With mask 5 (binary 0101), only Id and then ExpireDate are read, and IssueDate
        /// and Type keep their current values.
        /// </summary>
        private void aicigv(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(4);
            if (aicihu(num, 0))
            {
                license.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                license.IssueDate = input.qjnqcm();
            }
            if (aicihu(num, 2))
            {
                license.ExpireDate = input.qjnqcm();
            }
            if (aicihu(num, 3))
            {
                license.Type = input.qjnqck();
            }
        }

        /// <summary>
        /// Uses the same layout as aicigv, with one added bit: bit 4 reads SupportExpireDate after
        /// Type, from a five-bit mask.
        /// </summary>
        private void aicigw(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(5);
            if (aicihu(num, 0))
            {
                license.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                license.IssueDate = input.qjnqcm();
            }
            if (aicihu(num, 2))
            {
                license.ExpireDate = input.qjnqcm();
            }
            if (aicihu(num, 3))
            {
                license.Type = input.qjnqck();
            }
            if (aicihu(num, 4))
            {
                license.SupportExpireDate = input.qjnqcm();
            }
        }

        /// <summary>
        /// Differs from aicigv in how values are read. The Id comes from a numeric read that is
        /// converted to a string, and the expiry date comes from qjnqcl instead of qjnqcm. Bit 2
        /// carries a day count that becomes a TrialRestriction.
        /// </summary>
        private void aicigx(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(4);
            if (aicihu(num, 0))
            {
                license.Id = input.qjnqcn().ToString();
            }
            if (aicihu(num, 1))
            {
                license.ExpireDate = input.qjnqcl();
            }
            // The restriction object is always created, but it is added to the license only when
            // bit 2 is set.
            TrialRestriction trialRestriction = new TrialRestriction();
            if (aicihu(num, 2))
            {
                trialRestriction.ExpireDays = (int)input.qjnqcn();
            }
            if (aicihu(num, 2))
            {
                license.Restrictions.Add(trialRestriction);
            }
            if (aicihu(num, 3))
            {
                license.Type = input.qjnqck();
            }
        }

        /// <summary>
        /// Has no mask. Four strings are always read: the name, the version, then ivclyg and
        /// ivclyi, in initializer order. The entry is added only when the resulting text is not
        /// empty.
        /// </summary>
        private void aicigy(StringLicense license, kysybp input)
        {
            string text = input.qjnqck();
            string version = input.qjnqck();
            string text2 = new kysybg(text, version)
            {
                ivclyg = input.qjnqck(),
                ivclyi = input.qjnqck()
            }.ToString();
            if (!string.IsNullOrEmpty(text2))
            {
                license.Assemblies.Add(text2);
            }
        }

        /// <summary>
        /// The first string is read unconditionally as the constructor argument. The mask bits then
        /// add ivclyh, ivclyg and ivclyi.
        /// </summary>
        private void aicigz(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(3);
            kysybg kysybg = new kysybg(input.qjnqck());
            if (aicihu(num, 0))
            {
                kysybg.ivclyh = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                kysybg.ivclyg = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                kysybg.ivclyi = input.qjnqck();
            }
            string text = kysybg.ToString();
            if (!string.IsNullOrEmpty(text))
            {
                license.Assemblies.Add(text);
            }
        }

        /// <summary>
        /// Always assigns a new Licensee, even when the mask is zero, which replaces any licensee
        /// set before with an empty one.
        /// </summary>
        private void aiciha(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(4);
            Licensee licensee = new Licensee();
            if (aicihu(num, 0))
            {
                licensee.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                licensee.Name = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                licensee.ContactInfo = input.qjnqck();
            }
            if (aicihu(num, 3))
            {
                licensee.Company = input.qjnqck();
            }
            license.Licensee = licensee;
        }

        /// <summary>
        /// Uses the licensee layout of aiciha and adds Url as bit 4 and a byte array for Data as
        /// bit 5.
        /// </summary>
        private void aicihb(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(6);
            Licensee licensee = new Licensee();
            if (aicihu(num, 0))
            {
                licensee.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                licensee.Name = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                licensee.ContactInfo = input.qjnqck();
            }
            if (aicihu(num, 3))
            {
                licensee.Company = input.qjnqck();
            }
            if (aicihu(num, 4))
            {
                licensee.Url = input.qjnqck();
            }
            if (aicihu(num, 5))
            {
                licensee.Data = input.qjnqco();
            }
            license.Licensee = licensee;
        }

        /// <summary>
        /// Like the licensee readers, always replaces license.Product, even when no bits are set.
        /// </summary>
        private void aicihc(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(6);
            Product product = new Product();
            if (aicihu(num, 0))
            {
                product.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                product.Name = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                product.Version = input.qjnqck();
            }
            if (aicihu(num, 3))
            {
                product.Copyright = input.qjnqck();
            }
            if (aicihu(num, 4))
            {
                product.Url = input.qjnqck();
            }
            if (aicihu(num, 5))
            {
                product.Description = input.qjnqck();
            }
            license.Product = product;
        }

        /// <summary>
        /// Reads one component name. An empty or null name consumes its input but is not added.
        /// </summary>
        private void aicihd(StringLicense license, kysybp input)
        {
            string text = input.qjnqck();
            if (!string.IsNullOrEmpty(text))
            {
                license.Components.Add(text);
            }
        }

        /// <summary>
        /// Reads a field. Bit 0 gives the Id, which otherwise stays null. Bit 1 gives the name,
        /// which otherwise stays empty. The value bytes are always read and decoded as UTF-8.
        /// </summary>
        private void aicihe(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(2);
            string text2 = null;
            if (aicihu(num, 0))
            {
                text2 = input.qjnqck();
            }
            string text3 = string.Empty;
            if (aicihu(num, 1))
            {
                text3 = input.qjnqck();
            }
            byte[] buffer = input.qjnqco();
            string text = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
            // When a factory is present, it creates the field so custom Field subclasses can be
            // returned. Otherwise a plain Field is built.
            if (wohmth != null)
            {
                Field field = wohmth.CreateField(text3);
                field.Value = text;
                field.Id = text2;
                license.Fields.Add(field);
            }
            else
            {
                Field value = new Field(text3)
                {
                    Value = text,
                    Id = text2
                };
                license.Fields.Add(value);
            }
        }

        /// <summary>
        /// The five-bit mask is read before the feature name, and the name itself is read
        /// unconditionally. The mask then selects Id, ExpireDate, Description, Key bytes and Data
        /// bytes.
        /// </summary>
        private void aicihf(StringLicense license, kysybp input)
        {
            int num = (int)input.qjnqce(5);
            string text = input.qjnqck();
            Feature feature = null;
            if (wohmth != null)
            {
                feature = wohmth.CreateFeature(text);
            }
            else
            {
                feature = new Feature(text);
            }
            if (aicihu(num, 0))
            {
                feature.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                feature.ExpireDate = input.qjnqcm();
            }
            if (aicihu(num, 2))
            {
                feature.Description = input.qjnqck();
            }
            if (aicihu(num, 3))
            {
                feature.Key = input.qjnqco();
            }
            if (aicihu(num, 4))
            {
                feature.Data = input.qjnqco();
            }
            license.Features.Add(feature);
        }

        /// <summary>
        /// Reads a restriction type code and subtracts one. Codes 1 to 7 select Beta, Domain,
        /// Hardware, Trial, the logged-in usage variant, the process-list usage variant, and a
        /// factory-created custom restriction. Code 4, for example, reaches case 3 and aicihl. For
        /// code 0 or any unmatched code, no reader runs and nothing is added.
        /// </summary>
        private void aicihg(StringLicense license, kysybp input)
        {
            Restriction restriction = null;
            int num = (int)input.qjnqce(3);
            switch (num - 1)
            {
            case 0:
                restriction = aicihi(input);
                break;
            case 1:
                restriction = aicihj(input);
                break;
            case 2:
                restriction = aicihk(input);
                break;
            case 3:
                restriction = aicihl(input);
                break;
            case 4:
                restriction = aicihm(input);
                break;
            case 5:
                restriction = aicihn(input);
                break;
            case 6:
                restriction = aiciho(input);
                break;
            }
            if (restriction != null)
            {
                license.Restrictions.Add(restriction);
            }
        }

        /// <summary>
        /// Uses the same dispatch as aicihg, with the same code mapping and the same handling of
        /// unknown codes.
        /// </summary>
        private void aicihh(StringLicense license, kysybp input)
        {
            Restriction restriction = null;
            int num = (int)input.qjnqce(3);
            switch (num - 1)
            {
            case 0:
                restriction = aicihi(input);
                break;
            case 1:
                restriction = aicihj(input);
                break;
            case 2:
                restriction = aicihk(input);
                break;
            case 3:
                restriction = aicihl(input);
                break;
            case 4:
                restriction = aicihm(input);
                break;
            case 5:
                restriction = aicihn(input);
                break;
            case 6:
                restriction = aiciho(input);
                break;
            }
            if (restriction != null)
            {
                license.Restrictions.Add(restriction);
            }
        }

        /// <summary>
        /// Bit 0 reads the shared restriction header through aicihp. The other bits follow it, so
        /// the header must come first in the input.
        /// </summary>
        private Restriction aicihi(kysybp input)
        {
            BetaRestriction betaRestriction = new BetaRestriction();
            int num = (int)input.qjnqce(3);
            if (aicihu(num, 0))
            {
                aicihp(input, betaRestriction);
            }
            if (aicihu(num, 1))
            {
                betaRestriction.BuildType = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                betaRestriction.RecentChanges = input.qjnqck();
            }
            return betaRestriction;
        }

        /// <summary>
        /// Bit 1 gives the domain and bit 2 the role, both read after the optional shared header.
        /// </summary>
        private Restriction aicihj(kysybp input)
        {
            DomainRestriction domainRestriction = new DomainRestriction();
            int num = (int)input.qjnqce(3);
            if (aicihu(num, 0))
            {
                aicihp(input, domainRestriction);
            }
            if (aicihu(num, 1))
            {
                domainRestriction.Domain = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                domainRestriction.Role = input.qjnqck();
            }
            return domainRestriction;
        }

        /// <summary>
        /// Bit 2 reads the hardware data as raw bytes, not as a string.
        /// </summary>
        private Restriction aicihk(kysybp input)
        {
            HardwareRestriction hardwareRestriction = new HardwareRestriction();
            int num = (int)input.qjnqce(3);
            if (aicihu(num, 0))
            {
                aicihp(input, hardwareRestriction);
            }
            if (aicihu(num, 1))
            {
                hardwareRestriction.HardwareKey = input.qjnqck();
            }
            if (aicihu(num, 2))
            {
                hardwareRestriction.Data = input.qjnqco();
            }
            return hardwareRestriction;
        }

        /// <summary>
        /// Uses a six-bit mask. The counts are read as numbers and narrowed to int. RunTime is
        /// stored as a tick count and turned into a TimeSpan.
        /// </summary>
        private Restriction aicihl(kysybp input)
        {
            TrialRestriction trialRestriction = new TrialRestriction();
            int num = (int)input.qjnqce(6);
            if (aicihu(num, 0))
            {
                aicihp(input, trialRestriction);
            }
            if (aicihu(num, 1))
            {
                trialRestriction.ExpireDays = (int)input.qjnqcn();
            }
            if (aicihu(num, 2))
            {
                trialRestriction.RunCount = (int)input.qjnqcn();
            }
            if (aicihu(num, 3))
            {
                trialRestriction.RunInstances = (int)input.qjnqcn();
            }
            if (aicihu(num, 4))
            {
                trialRestriction.RunTime = TimeSpan.FromTicks(input.qjnqci());
            }
            if (aicihu(num, 5))
            {
                trialRestriction.Terms = input.qjnqck();
            }
            return trialRestriction;
        }

        /// <summary>
        /// Bit 1 holds a boolean instead of text: true gives "UserLoggedin" and false gives
        /// "UserLoggedinOrProcess". Bit 2 reads a second boolean for the virtual-environment flag.
        /// </summary>
        private Restriction aicihm(kysybp input)
        {
            UsageRestriction usageRestriction = new UsageRestriction();
            int num = (int)input.qjnqce(3);
            if (aicihu(num, 0))
            {
                aicihp(input, usageRestriction);
            }
            if (aicihu(num, 1))
            {
                usageRestriction.Usage = ((!input.qjnqcd()) ? "UserLoggedinOrProcess" : "UserLoggedin");
            }
            if (aicihu(num, 2))
            {
                usageRestriction.CanRunInVirtualEnvironment = input.qjnqcd();
            }
            return usageRestriction;
        }

        /// <summary>
        /// Has the same shape as aicihm, where true selects "ProcessListExcl" and false
        /// "ProcessList". Bit 3 adds the process list text.
        /// </summary>
        private Restriction aicihn(kysybp input)
        {
            UsageRestriction usageRestriction = new UsageRestriction();
            int num = (int)input.qjnqce(4);
            if (aicihu(num, 0))
            {
                aicihp(input, usageRestriction);
            }
            if (aicihu(num, 1))
            {
                usageRestriction.Usage = ((!input.qjnqcd()) ? "ProcessList" : "ProcessListExcl");
            }
            if (aicihu(num, 2))
            {
                usageRestriction.CanRunInVirtualEnvironment = input.qjnqcd();
            }
            if (aicihu(num, 3))
            {
                usageRestriction.ProcessList = input.qjnqck();
            }
            return usageRestriction;
        }

        /// <summary>
        /// Builds a restriction from its type name through the factory. An empty name throws
        /// InvalidLicenseType. An unknown name, where the factory returns null, throws a message
        /// formatted with that name.
        /// </summary>
        private Restriction aiciho(kysybp input)
        {
            string text = input.qjnqck();
            if (string.IsNullOrEmpty(text))
            {
                throw new TorsavexLicenseException(LicenseStatus.InvalidLicenseType);
            }
            Restriction restriction = wohmth.CreateRestriction(text);
            if (restriction == null)
            {
                throw new TorsavexLicenseException(string.Format(kysykl.gknwmm(kytdko.bpqyoa("", 59679), kytdkl.bpqynq(1093)), text));
            }
            // Only serializable restrictions carry a payload. A length of zero or less means no
            // payload follows. Otherwise exactly that many bytes are taken and handed to the
            // restriction's own Read.
            if (restriction is ILicenseSerializable licenseSerializable)
            {
                int num = input.qjnqch();
                if (num > 0)
                {
                    input.qjnqcc();
                    using BinaryReader reader = new BinaryReader(new MemoryStream(input.qjnqcg(num)));
                    licenseSerializable.Read(reader);
                }
            }
            return restriction;
        }

        /// <summary>
        /// Reads the header shared by the built-in restriction types: Id, a boolean, and
        /// ExpireDate. The bit 1 boolean is read and discarded so that ExpireDate is read from the
        /// right position.
        /// </summary>
        private void aicihp(kysybp input, Restriction restriction)
        {
            int num = (int)input.qjnqce(3);
            if (aicihu(num, 0))
            {
                restriction.Id = input.qjnqck();
            }
            if (aicihu(num, 1))
            {
                input.qjnqcd();
            }
            if (aicihu(num, 2))
            {
                restriction.ExpireDate = input.qjnqcm();
            }
        }

        /// <summary>
        /// Reuses the current provider only when its AlgorithmName matches the text read, using
        /// ordinal comparison. Otherwise the factory is asked for a new one. The provider is stored
        /// in wohmtj only after its parameters load without error.
        /// </summary>
        private void aicihq(StringLicense license, kysybp input)
        {
            string text = input.qjnqck();
            ISignatureProvider xbrmdq = this.xbrmdq;
            if (xbrmdq == null || !string.Equals(xbrmdq.AlgorithmName, text))
            {
                xbrmdq = aicihs(text);
            }
            if (xbrmdq == null)
            {
                throw new NotSupportedException(string.Format(kysykl.gknwmm(kytdko.bpqyoa("", 58637), kytdkl.bpqynq(1094)), text));
            }
            aicihr(xbrmdq, input);
            wohmtj = xbrmdq;
        }

        /// <summary>
        /// Providers that are not ILicenseSerializable consume no further input. An empty parameter
        /// block is also skipped, so Read is called only with data.
        /// </summary>
        private static void aicihr(ISignatureProvider provider, kysybp input)
        {
            byte[] buffer = default(byte[]);
            if (!(provider is ILicenseSerializable licenseSerializable))
            {
                return;
            }
            buffer = input.qjnqco();
            if (buffer.Length == 0)
            {
                return;
            }
            input.qjnqcc();
            using BinaryReader reader = new BinaryReader(new MemoryStream(buffer));
            licenseSerializable.Read(reader);
        }

        /// <summary>
        /// Returns null when there is no factory, which leads aicihq to throw
        /// NotSupportedException.
        /// </summary>
        private ISignatureProvider aicihs(string algorithmName)
        {
            if (wohmth != null)
            {
                return wohmth.CreateSignatureProvider(algorithmName);
            }
            return null;
        }

        /// <summary>
        /// The stream position is recorded after qjnqcc and before the signature bytes are read
        /// into wohmtm, and that offset is returned. The position is narrowed to int.
        /// </summary>
        private int aiciht(StringLicense license, kysybp input)
        {
            input.qjnqcc();
            int result = (int)input.btinbc.Position;
            wohmtm = input.qjnqco();
            return result;
        }

        /// <summary>
        /// Tests one bit of a mask. For flags 5 and bit 2, 1 &lt;&lt; 2 is 4 and 5 &amp; 4 is 4, so
        /// it returns true. For bit 1, 5 &amp; 2 is 0, so it returns false.
        /// </summary>
        private static bool aicihu(int flags, int bit)
        {
            return (flags & (1 << bit)) != 0;
        }
    }
}
