/*
 * Pairs code arrays with names by keeping them at matching indexes in two lists.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class CodeNameTable
    {
        private void Add(int[] codes, string name)
        {
            // Both lists grow together, so their indexes stay aligned.
            codeSets.Add(codes);
            names.Add(name);
        }

        private List<int[]> codeSets = new List<int[]>();

        private List<string> names = new List<string>();
    }
}
