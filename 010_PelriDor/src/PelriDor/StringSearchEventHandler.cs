/*
 * Predicate callback that tests one string and answers with a bool.
 */
namespace PelriDor
{
    public delegate bool StringSearchEventHandler(string value);
}
