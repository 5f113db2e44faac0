using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class KeyGenerator
    {
        public shycma Format { get; set; }

        private string privateKey;
        public string PrivateKey
        {
            get => this.privateKey;
            set => this.privateKey = value;
        }

        private string publicKey;
        public string PublicKey
        {
            get => this.publicKey;
            set => this.publicKey = value;
        }

        private int identifier;
        public int Identifier
        {
            get => this.identifier;
            set => this.identifier = value;
        }

        private string description;
        public string Description
        {
            get => this.description;
            set => this.description = value;
        }

        private DateTime? expiryDate;
        public DateTime? ExpiryDate
        {
            get => this.expiryDate;
            set => this.expiryDate = value.HasValue ? value.Value.Date : default(DateTime?);
        }

        private int? lowerLimit;
        public int? LowerLimit
        {
            get => this.lowerLimit;
            set => this.lowerLimit = value;
        }

        private int? upperLimit;
        public int? UpperLimit
        {
            get => this.upperLimit;
            set => this.upperLimit = value;
        }


        private string primaryRestriction;
        public string PrimaryRestriction
        {
            get => this.primaryRestriction;
            set => this.primaryRestriction = value;
        }


        private string secondaryRestriction;
        public string SecondaryRestriction
        {
            get => this.secondaryRestriction;
            set => this.secondaryRestriction = value;
        }
        
        /// <summary>
        /// Builds a key from the values set on this instance.
        /// </summary>
        /// <param name="length">When greater than 0, the result is passed on with this length.</param>
        /// <returns>The generated key.</returns>
        public string Generate(int length = -1)
        {
            var chkEngine = new shycme((shycjn)shycij.fuhusw(PublicKey, PrivateKey));
            var chkArgs = new shycmd
            {
                tmsvqb = Identifier.ToString(),
                tmsvqc = Description
            };

            if (ExpiryDate is not null)
            {
                chkArgs.tmsvqe = ExpiryDate;
            }

            var regArgs = new shyclx();
            if (LowerLimit is not null)
            {
                regArgs.vmusdg = LowerLimit;
            }

            if (UpperLimit is not null)
            {
                regArgs.vmusdh = UpperLimit;
            }
            if (regArgs.vmusdg is not null || regArgs.vmusdh is not null)
            {
                chkArgs.tmsvqm.Add(regArgs);
            }

            if (!string.IsNullOrEmpty(PrimaryRestriction))
            {
                var cSpArgs = new shyclv();
                cSpArgs.qprkiv = PrimaryRestriction;
                chkArgs.tmsvqm.Add(cSpArgs);
            }

            if (!string.IsNullOrEmpty(SecondaryRestriction))
            {
                var sDmArgs = new shyclw();
                sDmArgs.quofbz = SecondaryRestriction;
                chkArgs.tmsvqm.Add(sDmArgs);
            }
            chkEngine.wdusve(chkArgs);

            chkEngine.wdusvh();
            var chkRes = Format == default(shycma) ? chkEngine.gadnol("") : chkEngine.gadnol("");
            return length <= 0 ? chkRes : shycjq.rkxnyo(chkRes, length);
        }

        /// <summary>
        /// Checks whether the given key is valid for the keys of this instance.
        /// </summary>
        public bool Validate(string key)
        {
            if (key is null)
            {

                throw new ArgumentNullException(nameof(key));
            }
            var chkEngine = new shycme((shycjn)shycij.fuhusw(PublicKey, PrivateKey));
            chkEngine.wdusvk(key);
            return chkEngine.wdusvi();
        }

        /// <summary>
        /// Creates a new key pair of the given type and stores it on this instance.
        /// </summary>
        public void CreateKeys(shycii keyType = shycii.folksh)
        {
            var keyPair = new shycij(keyType);
            PrivateKey = keyPair.bumpde;
            keyPair.fuhusz();
            PublicKey = keyPair.bumpdd;
        }
    }
    internal sealed class KeyValidator
    {
        private string publicKey;
        public string PublicKey
        {
            get => this.publicKey;
            set => this.publicKey = value;
        }

        /// <summary>
        /// Validates the input string.
        /// </summary>
        /// <param name="key">The string to validate.</param>
        public bool IsValid(string key)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            if (key.Length > 0)
            {
                try
                {
                    var valEngine = new shycmh(new shyclt());
                    valEngine.nmcued(key);
                    if (valEngine.ufpydo.Count > 0)
                    {
                        return Check(valEngine, valEngine.ufpydo[0]).ptrbyf();
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception) { return false; }
            }
            return false;
        }


        /// <summary>
        /// Parses and checks the string.
        /// </summary>
        /// <param name="key">The string to parse.</param>
        /// <param name="targetType">Optional type passed on to each restriction check.</param>
        /// <param name="state">Optional object passed on to each restriction check.</param>
        /// <returns>The parsed key.</returns>
        public shycmd Parse(string key, Type targetType = null, Object state = null)
        {
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            var valEngine = new shycmh(new shyclt());
            valEngine.nmcued(key);
            if (!(valEngine.ufpydo.Count != 0)) throw shycnw.nxtqsp.ptrbyg(null);
            var result = (shycmd)valEngine.ufpydo[0];
            shycnw.vwldpi(Check(valEngine, result, targetType, state));
            return result;
        }

        private shycnv Check(shycmh parser, shycod key, Type targetType = null, Object state = null)
        {
            if (parser.ufpydm)
            {
                if (string.IsNullOrEmpty(publicKey))
                {
                    return shycnw.nxtqst;
                }
                var verifier = new shycik();
                try 
                {
                    if (!verifier.ebbhxw(publicKey, parser.ufpydk, parser.ufpydl))
                    {
                        return shycnw.nxtqsr;
                    }
                }
                catch (Exception)
                {
                    return shycnw.nxtqsr;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(publicKey))
                {
                    return shycnw.nxtqsr;
                }
            }

            var startDate = key.tmsvqe;

            if (startDate is not null && DateTime.UtcNow.Date > startDate.Value.ToUniversalTime().Date)
            {
                return shycnw.nxtqss;
            }

            if (key.tmsvqm.Count <= 0)
            {
                return shycnw.nxtqsm;
            }
            var type = shycjt.bakvqr.lgbwih;

            foreach (var syntax in key.tmsvqm)
            {
                if (string.IsNullOrEmpty(syntax.wxumyv))
                {
                    syntax.wxumyv = key.tmsvqb;
                }
                var dsg = syntax.uxjpbg(type, targetType, state);
                var result = shycnv.ptrbyc(syntax, dsg);
                if (!result.ptrbyf())
                {
                    return result;
                }
            }

            return shycnw.nxtqsm;
        }
    }
}
