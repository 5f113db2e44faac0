/*
 * Passes the request's ptdxvi value to poibvq, stores its output in a new shydgy, and returns it.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class shydie
	{
		public shydgz poibvs(shyden context, shydig request)
		{
			shydgz result = new shydgy();
			try
			{
				result.wajaam(poibvq(context, request.ptdxvi()));
			}
			catch (Exception e)
			{
				// Any failure from poibvq, ptdxvi or wajaam is rethrown with the original kept as
				// the inner exception.
				throw new Exception(shyhme.dpdmfv("", 62779), e);
			}
			return result;
		}
	}
}
