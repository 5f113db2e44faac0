/*
 * Exception that carries the TzCommandError given at construction, read back through CommandError.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
	using System;
	using IxtaVik;

	public class ESRException : Exception
	{
		private TzCommandError m_error;
		public ESRException(TzCommandError err)
		{
			m_error = err;
		}
		
		public TzCommandError CommandError {get{return m_error;}}
	}
}
