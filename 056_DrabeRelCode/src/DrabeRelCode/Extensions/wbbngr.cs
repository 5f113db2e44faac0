/*
 * Builds a signed proof over a certificate request or a public key. tqantu attaches a sender name,
 * and tqantv attaches a MAC computed over the encoded public key. tqantw signs either the
 * request's encoding or a wbboba built from the sender or the MAC together with the public key.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngr
	{
		private wbboam certRequest;
		private wbbntg publicKeyInfo;
		private wbbnsj sender;
		private wbboax publicKeyMac;

		public wbbngr(wbboam certRequest)
		{
			this.certRequest = certRequest;
		}

		public wbbngr(wbbntg publicKeyInfo)
		{
			this.publicKeyInfo = publicKeyInfo;
		}

		public wbbngr tqantu(wbbnsj sender)
		{
			this.sender = sender;
			return this;
		}

		public wbbngr tqantv(wbbngq macBuilder, char[] password)
		{
			// This requires the public-key constructor, since publicKeyInfo is encoded below.
			wbbmlh macFactory = macBuilder.wourys(password);
			wbbmln calculator = macFactory.ljvjaq();
			byte[] encoded = publicKeyInfo.polggv();
			calculator.luaiwc.Write(encoded, 0, encoded.Length);
			calculator.luaiwc.Flush();
			wbblwx.efqhhx(calculator.luaiwc);
			// The algorithm identifier comes from the factory, and the MAC value comes from the
			// calculator's wbbmko result.
			this.publicKeyMac = new wbboax((wbbnrm)macFactory.hlnrgk, new wbbnpe(((wbbmko)calculator.xitajn()).ousody()));
			return this;
		}

		public wbboaz tqantw(wbbmlk signatureFactory)
		{
			// Having both a sender and a MAC set is rejected.
			if (sender != null && publicKeyMac != null)
			{
				throw new InvalidOperationException("No request available.");
			}
			wbbmln calculator = signatureFactory.nyvlrw();
			wbboba popo;
			byte[] encoded;
			// A certificate request takes precedence: popo stays null and the request's own
			// encoding is signed.
			if (certRequest != null)
			{
				popo = null;
				encoded = certRequest.polggv();
				calculator.luaiwc.Write(encoded, 0, encoded.Length);
			}
			else if (sender != null)
			{
				popo = new wbboba(sender, publicKeyInfo);
				encoded = popo.polggv();
				calculator.luaiwc.Write(encoded, 0, encoded.Length);
			}
			else
			{
				// This branch is reached when neither a request nor a sender is set, so the MAC
				// from tqantv is used.
				popo = new wbboba(publicKeyMac, publicKeyInfo);
				encoded = popo.polggv();
				calculator.luaiwc.Write(encoded, 0, encoded.Length);
			}
			calculator.luaiwc.Flush();
			wbblwx.efqhhx(calculator.luaiwc);
			wbbmya result = (wbbmya)calculator.xitajn();
			return new wbboaz(popo, (wbbnrm)signatureFactory.vlwtmq, new wbbnpe(result.ousody()));
		}
	}
}
