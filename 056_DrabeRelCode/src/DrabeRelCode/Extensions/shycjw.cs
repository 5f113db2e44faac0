using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Reader of license files.
    /// </summary>
    internal sealed class shycjw : shycqn
    {
        /// <summary>
        /// Constructs a new LicenseReader instance.
        /// </summary>
        public shycjw(TextReader reader) : base(reader)
        { }
        
		/// <summary>
		/// Reads an object from the file.
		/// </summary>
		public object mtuatg()
		{
			shycql line = lrykfz();
			if (line == null)
			{
				return (null);
			}

			if (line.oiwpns.EndsWith(shycxr.jhdhry(shyhme.dpdmfv("", 61900), shyhmb.dpdmfl(557))))
			{
				return (this.ReadProtectedBlock(line));
			}

			if ((line.oiwpns == shycxr.jhdhry(shyhme.dpdmfv("", 59768), shyhmb.dpdmfl(665))))
			{
				return (this.ReadEncodedKeyBlock(line));
			}

			if ((line.oiwpns == shycxr.jhdhry(shyhme.dpdmfv("", 62513), shyhmb.dpdmfl(666))))
			{
				return (this.ReadPublicKeyBlock(line));
			}

			throw (new System.IO.IOException(shycxr.jhdhry(shyhme.dpdmfv("", 60923), shyhmb.dpdmfl(667)) + line.oiwpns));
		}

		/// <summary>
		/// Reads the object from a file.
		/// </summary>
		/// <param name="block"></param>
		/// <returns></returns>
		private shycrf ReadPublicKeyBlock(shycql block)
        {
            shycwy keyData;
            keyData = shycwy.opnmgz(shyctr.wncpjp(block.oiwpnu));
            return (new shycsm(false, keyData.stswvn, keyData.stswvo));
        }

		/// <summary>
		/// Reads the object from a file.
		/// </summary>
		/// <param name="block"></param>
		/// <returns></returns>
		private shycrf ReadEncodedKeyBlock(shycql block)
        {
            return (shycrc.sjwaxm(block.oiwpnu));
        }

		/// <summary>
		/// Reads the object from a file.
		/// </summary>
		/// <param name="block"></param>
		/// <returns></returns>
		private object ReadProtectedBlock(shycql block)
        {
            // First, let's get the protected data block into byte format.
            byte[] data = block.oiwpnu;
            string version = block.oiwpns.Substring(shyhmb.dpdmfl(3), block.oiwpns.Length - shycxr.jhdhry(shyhme.dpdmfv("", 63647), shyhmb.dpdmfl(668)).Length).Trim();
            // Second, we extract the cleartext header block into a dictionary.
            System.Collections.IDictionary headers;
            headers = new System.Collections.Generic.Dictionary<object, object>();
            foreach (shycqk blockEntry in block.oiwpnt)
            {
                headers[(object)blockEntry.nctcip] = (object)blockEntry.nctciq;
            }

            if ((string)headers[(object)shycxr.jhdhry(shyhme.dpdmfv("", 60413), shyhmb.dpdmfl(669))] == (shycxr.jhdhry(shyhme.dpdmfv("", 61771), shyhmb.dpdmfl(670))))
            {
                // Here is an example of a protection that we'll support in the future.
                throw (new System.NotSupportedException(shycxr.jhdhry(shyhme.dpdmfv("", 59016), shyhmb.dpdmfl(671))));
            }

            try
            {
                // Now deserialize the block from the binary file.
                shyctw structure;
                structure = (shyctw) shyctr.wncpjp(data);

                if (version == shycxr.jhdhry(shyhme.dpdmfv("", 62369), shyhmb.dpdmfl(672)))
                { // Here is an example of a numbered version of the binary structure.  It supports evaluation modes no longer used.
                    if (structure.tkltxt != shyhmb.dpdmfl(72))
                    {
                        throw (new System.InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 61242), shyhmb.dpdmfl(674))));
                    }

                    shycxh legacy;
                    shycrf publicKey;
                    shycrf privateKey;
                    legacy = new shycxh(structure);

                    publicKey = new shycsm(false, legacy.pudtvu, legacy.pudtvv);
                    privateKey = new shycsn(legacy.pudtvu, legacy.pudtvv, legacy.pudtvw, legacy.pudtvx, legacy.pudtvy, legacy.pudtvz, legacy.pudtwa, legacy.pudtwb);

                    return (new shycrg(publicKey, privateKey));
                }
                else
                {
                    if (version == shycxr.jhdhry(shyhme.dpdmfv("", 60731), shyhmb.dpdmfl(673)))
                    {
                        shycxc current;
                        shycwu keyType;
                        shycus parameters;
                        shycrf publicKey;
                        shycrf privateKey;

                        // Here is current version.  In this version we added type checking because we don't want to cast anything.
                        current = new shycxc(structure);

                        keyType = new shycwu(shycwt.iqyvbl, (shyctm) current.fwivcq());
                        privateKey = shycrb.fpqkqc(new shycxg(keyType, current.yrsuqs()));
                        parameters = current.fwivcp();
                        if (parameters != null)
                        {
                            publicKey = shycrc.sjwaxn(new shycww(keyType, parameters.vvwuwc()));
                        }
                        else
                        {
                            publicKey = shycsy.otjdfy((shycss) privateKey);
                        }
                        return (new shycrg(publicKey, privateKey));
                    }
                    else
                    {
                        if (version != null && version.Length == 0)
                        {
                            return (shycrb.fpqkqc(shycxg.xwdupm(structure)));
                        }
                    }

                    throw (new System.ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 61699), shyhmb.dpdmfl(675)) + version, shycxr.jhdhry(shyhme.dpdmfv("", 60885), shyhmb.dpdmfl(676))));
                }
            }
            catch (System.IO.IOException)
            {
                // Try and bubble IOException's correctly.
                throw;
            }
            catch (System.Exception exception)
            {
                // Other exceptions are not managable and should be bobbled back to the user as a failure of the sub-system.
                throw (new System.InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 62990), shyhmb.dpdmfl(677)) + version + shycxr.jhdhry(shyhme.dpdmfv("", 62537), shyhmb.dpdmfl(678)) + exception.ToString()));
            }
        }
    }
}
