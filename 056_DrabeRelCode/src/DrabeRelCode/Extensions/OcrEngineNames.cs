/*
 * Keeps a two-way map between names and wcrisi values, filled through Register; Resolve hands a
 * wcrisi to wcriuh.xhvfqo to get a wcritr.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class OcrEngineNames
    {
        private static readonly System.Collections.IDictionary EnginesByName;

        private static readonly System.Collections.IDictionary NamesByEngine;

        private OcrEngineNames()
        {
        }

        private static void Register(string name, wcrisi engine)
        {
            // Both maps get each pair, so a name and its engine can each be found from the other.
            EnginesByName.Add((object)name, (object)engine);
            NamesByEngine.Add((object)engine, (object)name);
        }

        public static wcritr Resolve(wcrisi engine)
        {
            return wcriuh.xhvfqo(engine);
        }
    }
}
