/*
 * Computes and verifies one trailing check digit for a string of digits by walking a fixed table.
 * Each digit picks a column of the current row, and that entry becomes the next row. Column 10 of
 * the final row is the check digit. CheckESR splits off the last character and compares it with
 * GetCheckDigit of the rest. GetCheckDigit turns any failure into an ESRException carrying the
 * caller's error code.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
	using System;

	using IxtaVik;

 
	public class ESRCheckDigit
	{
			
		/// <summary>
		/// Rows are indexed by the running state and columns 0 to 9 by the next digit, so every
		/// entry in columns 0 to 9 must itself be a valid row index from 0 to 9; column 10 holds
		/// the result for that state.
		/// </summary>
		public static int[][] moduloArray = new int[10][] {	
														new int[11] { 0, 9, 4, 6, 8, 2, 7, 1, 3, 5, 0 },
														new int[11] { 9, 4, 6, 8, 2, 7, 1, 3, 5, 0, 9 },			
														new int[11] { 4, 6, 8, 2, 7, 1, 3, 5, 0, 9, 8 },
														new int[11] { 6, 8, 2, 7, 1, 3, 5, 0, 9, 4, 7 },
														new int[11] { 8, 2, 7, 1, 3, 5, 0, 9, 4, 6, 6 },
														new int[11] { 2, 7, 1, 3, 5, 0, 9, 4, 6, 8, 5 },
														new int[11] { 7, 1, 3, 5, 0, 9, 4, 6, 8, 2, 4 },
														new int[11] { 1, 3, 5, 0, 9, 4, 6, 8, 2, 7, 3 },
														new int[11] { 3, 5, 0, 9, 4, 6, 8, 2, 7, 1, 2 },
														new int[11] { 5, 0, 9, 4, 6, 8, 2, 7, 1, 3, 1 } 
													};

        /// <summary>
        /// Any failure gives false instead of an exception, including null, empty input or a
        /// non-digit anywhere.
        /// </summary>
        public static bool CheckESR(string esr)
        {
            try
            {
                return System.Convert.ToInt32(esr[esr.Length - 1].ToString()) == GetCheckDigit(esr.Substring(0, esr.Length - 1), TzCommandError.OK);
            }
            catch { return false; }
        }

        public static int GetCheckDigit(string strESRNum, TzCommandError exceptionError)
        {
            try
            {
                // The input is trimmed first, and an empty string returns column 10 of row 0. For
                // example, with "12" the digit 1 picks a column of row 0, that value becomes the
                // row read for digit 2, and column 10 of the row reached is returned.
                return GetNextDigit(strESRNum.Trim(), 0);
            }
            catch
            {
                throw new ESRException(exceptionError);
            }
        }

        /// <summary>
        /// Recursion goes one call deep per digit, and a non-digit makes Convert throw, which
        /// GetCheckDigit wraps.
        /// </summary>
        private static int GetNextDigit(string strESRNum, int rowIndex)
        {
            if (strESRNum.Length > 0)
            {
                string newESRNum = strESRNum.Remove(0, 1);
                int number = System.Convert.ToInt32(strESRNum[0].ToString());
                rowIndex = moduloArray[rowIndex][number];
                return GetNextDigit(newESRNum, rowIndex);
            }
            else return moduloArray[rowIndex][10];
        }

    }
}
