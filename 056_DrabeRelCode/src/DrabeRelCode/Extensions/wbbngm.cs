/*
 * Encodes a private key paired with a name as content, then envelopes it. fuybgk adds recipient
 * generators to the shared generator, and fuybgl encrypts the content for the recipients added so
 * far, so every fuybgk call must come before fuybgl.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngm
	{
		private wbbnhj envelopedGenerator;
		private wbbnhq keyContent;

		public wbbngm(wbbnwh privateKey, wbbnsj name)
		{
			wbboar keyWithId = new wbboar(privateKey, name);
			try
			{
				this.keyContent = new wbbnhq(wbboaq.jjbdgw, keyWithId.polggt());
			}
			catch (IOException innerException)
			{
				// An encoding failure is rethrown as InvalidOperationException, keeping the
				// IOException as the inner exception.
				throw new InvalidOperationException("unable to encode signing key", innerException);
			}
			this.envelopedGenerator = new wbbnhj();
		}

		public wbbngm fuybgk(wbbniy recipientGenerator)
		{
			this.envelopedGenerator.apesdz(recipientGenerator);
			return this;
		}

		public wbbngl fuybgl(wbbmks contentEncryptor)
		{
			var envelopedData = wbbobu.uyqcnz(this.envelopedGenerator.uarfvj(this.keyContent, contentEncryptor).qtdgfv.cwqldf);
			return new wbbngl(new wbboav(new wbboas(envelopedData)));
		}
	}
}
