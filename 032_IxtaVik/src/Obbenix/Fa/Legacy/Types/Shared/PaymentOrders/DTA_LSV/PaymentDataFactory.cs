/*
 * Static entry points that wrap a record list in LSVPaymentData or DTAPaymentData and hand it to a
 * new LSVGenerator or DTAGenerator, which either writes the named file or returns the text through
 * an out parameter.
 */
#region

using System.Collections;
using IxtaVik;
using IxtaVik.Impl;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation;

#endregion

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV
{
    /// <summary>
    /// Summary description for PaymentDataFactory.
    /// </summary>
    public class PaymentDataFactory
    {

		/// <summary>
		/// Private, so the class is reached only through its static methods.
		/// </summary>
		private PaymentDataFactory()
		{
		}



		public static void generateLSVData(IList paymentRecords, string fileName)
		{
			new LSVGenerator().generate(new LSVPaymentData(paymentRecords), fileName);
		}

		public static void generateLSVString(IList paymentRecords, out string retStr)
		{
			new LSVGenerator().generateString(new LSVPaymentData(paymentRecords), out retStr);
		}

		public static void generateDTAData(IList paymentRecords, string fileName)
		{
			new DTAGenerator().generate(new DTAPaymentData(paymentRecords), fileName);
		}

		public static void generateDTAString(IList paymentRecords,out string retString)
		{
			new DTAGenerator().generateString(new DTAPaymentData(paymentRecords),out retString);
		}

    }
}
